/*
 * Builds the garage scene in code: a persistent AdsManager, a MAIN-tagged object carrying
 * GarageController, GarageGUIController and PlayerMoney2, their UI pieces under a Canvas, and
 * three cars that share one TuningController2. Random.InitState(1) fixes the seed, so every build
 * draws the same random sequence. Car fills in each car's CarLocked and CarParts. Tuned, Texture,
 * Paint and Part make the renderers and defs that TuningController2.OnBtnPart later matches by
 * category and part index.
 */
using UnityEngine;

// The garage scene: GarageController's car choice, buying and tuning, as Unity would load it from its file.
public static class GarageScene
{
    public static void Build()
    {
        Random.InitState(1);
        Make.Obj("AdsManager").AddComponent<AdsManager>();

        Transform canvas = Make.Obj("Canvas").transform;
        GameObject main = Make.Obj("MAIN");
        main.tag = "MAIN";
        var garage = main.AddComponent<GarageController>();
        var gui = main.AddComponent<GarageGUIController>();
        var money = main.AddComponent<PlayerMoney2>();
        // One Text serves both the money counter and the GUI controller, so both write to the same
        // label.
        money.textMoney = gui.moneyTxt = Make.Text("Money", canvas);
        gui.selectBtn = Make.Image("SelectBtn", canvas).gameObject;
        gui.selectLbl = Make.Text("SelectLbl", canvas, "selected").gameObject;
        gui.priceLbl = Make.Text("PriceLbl", canvas).gameObject;
        gui.buyBtn = Make.Image("BuyBtn", canvas).gameObject;
        gui.lockIcon = Make.Image("LockIcon", canvas).gameObject;
        // Make.Dialog returns an inactive Image object, so all four dialogs start hidden.
        gui.dialogBuying = Make.Dialog("DialogBuying", canvas);
        gui.dialogNoMoney = Make.Dialog("DialogNoMoney", canvas);
        gui.dialogNoVideo = Make.Dialog("DialogNoVideo", canvas);
        gui.dialogFreeCoins = Make.Dialog("DialogFreeCoins", canvas);

        garage.tuningCtrl2 = Make.Obj("Tuning").AddComponent<TuningController2>();
        // The prices are 0, 5000 and 12000, so Car0 starts unlocked and the other two start
        // locked.
        garage.cars = new[] { Car(0, 0, garage.tuningCtrl2), Car(1, 5000, garage.tuningCtrl2), Car(2, 12000, garage.tuningCtrl2) };
    }

    // Categories: 0 spoiler (original or two tuning models), 1 vinyl texture, 2 rims material, 3 low ride.
    static GameObject Car(int i, int price, TuningController2 tuning)
    {
        string n = "Car" + i;
        GameObject car = Make.Obj(n, null, 0, 0.5f, 0);
        CarLocked locked = car.AddComponent<CarLocked>();
        // Only a price above zero locks a car, so a free car is never locked.
        locked.carLocked = price > 0;
        locked.carPrice = price;

        var parts = car.AddComponent<CarParts>();
        parts.carIndex = i;
        parts.tuningCtrl2 = tuning;
        parts.material = new Material(n + "Paint");
        // The body shares parts.material, so OnBtnColor repaints the body by changing that
        // material's color.
        Part(n + "Body", car).sharedMaterial = parts.material;
        parts.carColors = new[] { Color.white, Color.red, Color.green, Color.black };
        parts.wheels = new[] { Part(n + "WheelF", car, -0.2f).transform, Part(n + "WheelB", car, -0.2f).transform };

        parts.originalParts = new[] { new OriginalPartDef { categoryIndex = 0, originalPartModel = new[] { Part(n + "Spoiler", car).transform } } };
        // Both tuned spoilers start inactive. OnBtnPart(1) in category 0 shows Spoiler2 and hides
        // Spoiler1, and it also hides the original spoiler because a tuned part matched.
        parts.tuningParts = new[] { Tuned(n + "Spoiler1", car, 0), Tuned(n + "Spoiler2", car, 1) };
        Transform vinyl = Part(n + "Vinyl", car).transform;
        parts.tuningTextures = new[] { Texture(vinyl, -1, null), Texture(vinyl, 0, new Texture("Flames")) };
        Renderer rims = Part(n + "Rims", car);
        parts.tuningMaterials = new[] { Paint(rims, -1, rims.sharedMaterial), Paint(rims, 0, new Material("Chrome")) };
        // There is one low-ride def, at the default partIndex 0. OnBtnPart(0) in category 3 lowers
        // the body by 0.1 and raises the wheels by 0.1, and OnBtnPart(-1) puts both back.
        parts.lowRides = new[] { new LowRidesDef { categoryIndex = 3, wheelDeltaPosY = 0.1f } };
        parts.installedParts = new InstalledPartDef[0];
        parts.installedTextures = new InstalledTextureDef[0];
        parts.installedMaterials = new InstalledMaterialDef[0];
        parts.colorableParts = new Transform[0];
        return car;
    }

    static TuningPartDef Tuned(string name, GameObject car, int part)
    {
        // A tuning part always goes in category 0, the spoilers. Its model starts inactive, so
        // only the original spoiler shows at first.
        return new TuningPartDef { categoryIndex = 0, partIndex = part, tuningPartModel = new[] { Make.Off(Part(name, car).gameObject).transform } };
    }

    // A def at part -1 holds the original texture or material, which OnBtnPart(-1) puts back.
    static TuningTextureDef Texture(Transform model, int part, Texture texture)
    {
        return new TuningTextureDef { categoryIndex = 1, partIndex = part, tuningTexture = texture, texturingModel = model };
    }

    static TuningMaterialDef Paint(Renderer model, int part, Material material)
    {
        return new TuningMaterialDef { categoryIndex = 2, partIndex = part, tuningMaterial = material, materialModel = model.transform };
    }

    static Renderer Part(string name, GameObject car, float y = 0)
    {
        var r = Make.Obj(name, car.transform, 0, y, 0).AddComponent<MeshRenderer>();
        // Each part gets a material of its own, so swapping one renderer's material leaves the
        // others alone.
        r.sharedMaterial = new Material(name);
        return r;
    }
}

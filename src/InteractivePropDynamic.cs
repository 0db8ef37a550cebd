/*
 * Drop-off spot for a carried prop: once highlighted through Props.Helper, using it while
 * something is in hand consumes the hand item, ends the highlight, toggles the listed scene
 * objects and can complete a quest.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class InteractivePropDynamic : InteractiveObject
{
    public GameObject[] enableObjects;
    public GameObject[] disableObjects;
    private string gameObjectTag = "Untagged";
    public int completedQuest = -1;

    public override void EventWorked()
    {
        if (isHelper)
        {
            // Only checks that the hand is occupied, not which product type it holds.
            if (GameController2.Instance.iconObjectInHand.activeSelf)
            {
                RestoreMaterial();
                GameController2.Instance.iconObjectInHand.SetActive(false);

                GameController2.Instance.productTypeInHand = ProductType.None;

                isHelper = false;
                gameObject.tag = gameObjectTag;
                // With the tag reset and the collider off, the spot cannot be used again.
                GetComponent<BoxCollider>().enabled = false;
                Analytics.CustomEvent("Interactive Prop Interactive");

                if (enableObjects != null && enableObjects.Length > 0)
                {
                    foreach (GameObject go in enableObjects)
                    {
                        go.SetActive(true);
                    }
                }

                if (disableObjects != null && disableObjects.Length > 0)
                {
                    foreach (GameObject go in disableObjects)
                    {
                        go.SetActive(false);
                    }
                }

                // The default of -1 means no quest is tied to this prop.
                if (completedQuest > -1)
                {
                    GameController2.Instance.quests.QuestComplete(completedQuest);
                }
            }
        }
    }

}

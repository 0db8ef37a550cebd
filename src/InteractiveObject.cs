/*
 * Base component for things the player can use: subclasses override EventWorked with their action,
 * while the shared methods switch an object into a highlighted helper state and back and play its
 * sounds. Helper saves the root renderer's materials into materials (unless already filled) and
 * each child renderer's into childMaterials. SetHelperMaterial then puts the controller's helper
 * material in every slot and attaches an Animator running the highlight controller.
 * RestoreMaterial reads those saved materials back and removes the Animators, so Helper must run
 * before RestoreMaterial.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class InteractiveObject : MonoBehaviour
{
    public AudioClip ringClip;
    public Material[] materials;
    /// <summary>
    /// Set by Helper; subclasses read it to decide whether an interaction counts, and they clear it
    /// themselves.
    /// </summary>
    public bool isHelper = false;
    public Highlight helpTrigger;
    /// <summary>
    /// Keyed by child renderers only, never the root; an entry is written once, so a later Helper
    /// call keeps the first saved set.
    /// </summary>
    Dictionary<Renderer, Material[]> childMaterials = new Dictionary<Renderer, Material[]>();

    /// <summary>
    /// Empty hook; each interactive subclass overrides it with what happens when the player uses
    /// the object.
    /// </summary>
    public virtual void EventWorked()
    {

    }

    public void Helper()
    {
        Helper(true);
    }

    public void Helper(bool withChildren)
    {
        isHelper = true;
        // Activating first lets a hidden target appear as the highlighted spot.
        gameObject.SetActive(true);
        // Materials filled in the Inspector take priority over the live renderer's; reading them
        // needs a Renderer on the root.
        if (materials == null || materials.Length == 0)
        {
            materials = GetComponent<Renderer>().materials;
        }
        foreach (Renderer rend in GetComponentsInChildren<Renderer>())
        {
            if (rend.gameObject != gameObject && !childMaterials.ContainsKey(rend))
            {
                childMaterials[rend] = rend.materials;
            }
        }
        SetHelperMaterial(withChildren);
    }

    public void SetHelperMaterial()
    {
        SetHelperMaterial(true);
    }

    public void SetHelperMaterial(bool withChildren)
    {
        // Slot count comes from the root renderer, and with children the same array goes to every
        // renderer, so a 3-slot child under a 1-slot root ends up with 1 helper slot.
        Material[] newMaterials = new Material[GetComponent<Renderer>().materials.Length];
        for (int i = 0; i < newMaterials.Length; i++)
        {
            newMaterials[i] = GameController2.Instance.helper;
        }

        if (withChildren)
        {
            // GetComponentsInChildren includes the root's own renderer.
            Renderer[] renders = GetComponentsInChildren<Renderer>();

            foreach (Renderer rend in renders)
            {
                rend.materials = newMaterials;
                // An Animator is added only where missing; an existing one just gets its
                // controller replaced.
                if (!rend.GetComponent<Animator>())
                {
                    rend.gameObject.AddComponent<Animator>();
                }
                Animator anim = rend.GetComponent<Animator>();
                anim.runtimeAnimatorController = GameController2.Instance.highlightAnimatorController;
            }
        }
        else
        {
            GetComponent<Renderer>().materials = newMaterials;
            if (!GetComponent<Animator>())
            {
                gameObject.AddComponent<Animator>();
            }
            Animator anim2 = GetComponent<Animator>();
            anim2.runtimeAnimatorController = GameController2.Instance.highlightAnimatorController;
        }
    }

    public void RestoreMaterial()
    {
        RestoreMaterial(true);
    }

    public void RestoreMaterial(bool withChildren)
    {
        // Copies by index from the saved materials, so the saved array needs at least as many
        // entries as the renderer has slots; child renderers get back their own.
        Material[] newMaterials = new Material[GetComponent<Renderer>().materials.Length];
        for (int i = 0; i < newMaterials.Length; i++)
        {
            newMaterials[i] = materials[i];
        }

        if (withChildren)
        {
            Renderer[] renders = GetComponentsInChildren<Renderer>();
            foreach (Renderer rend in renders)
            {
                // The root is never in childMaterials, so it takes the copied array; children
                // without an entry also get the root's materials.
                rend.materials = childMaterials.ContainsKey(rend) ? childMaterials[rend] : newMaterials;
                if (rend.GetComponent<Animator>())
                {
                    Destroy(rend.GetComponent<Animator>());
                }
            }
        }
        else
        {
            GetComponent<Renderer>().materials = newMaterials;
            if (GetComponent<Animator>())
            {
                Destroy(GetComponent<Animator>());
            }
        }
    }

    public void PlaySound()
    {
        if (ringClip)
        {
            PlaySound2D(ringClip);
        }
    }

    public void PlaySound2D(AudioClip clip)
    {
        if (clip)
        {
            // Uses the single AudioSource on the player's raycast object, so a new clip cuts off
            // whatever it was playing.
            GameController2.Instance.playerRaycast.GetComponent<AudioSource>().playOnAwake = false;
            GameController2.Instance.playerRaycast.GetComponent<AudioSource>().clip = clip;
            GameController2.Instance.playerRaycast.GetComponent<AudioSource>().Play();
        }
    }

    public void PlaySound3D()
    {
        if (ringClip)
        {
            PlaySound3D(ringClip);
        }
    }

    public void PlaySound3D(AudioClip clip)
    {

        if (clip)
        {
            AudioSource source = null;
            if (!GetComponent<AudioSource>())
            {
                source = gameObject.AddComponent<AudioSource>();
            }
            else
            {
                source = GetComponent<AudioSource>();
            }
            // A request while this source is still playing is dropped, not queued.
            if (!source.isPlaying)
            {
                source.clip = clip;
                source.volume = 0.3f;
                // spatialBlend 1 makes the sound fully 3D, so it fades with distance from this
                // object.
                source.spatialBlend = 1.0f;
                source.playOnAwake = false;
                source.Play();
            }
        }
    }

}

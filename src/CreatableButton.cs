/*
 * Builds and removes ButtonBehaviour-based prefab instances in the same way as plain components.
 * T's name selects the prefab in Resources, parents are found by name through a static Transform
 * cache, and every new instance is forced active.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CreatableButton<T> : ButtonBehaviour where T : MonoBehaviour
{
    static List<Transform> allTransforms;

    static public T Create(Transform parent)
    {
        string resourcePath = typeof(T).Name;

        GameObject newButton = (GameObject)Instantiate(Resources.Load(resourcePath));

        T component = newButton.GetComponent<T>();

        component.transform.SetParent(parent, false);
        // Forces the instance active even if its prefab was saved inactive. It still shows only if
        // the parent hierarchy is active.
        component.gameObject.SetActive(true);
        return component;
    }

    static public T Create(string parentName)
    {
        // The full scan, which also returns inactive objects, runs only on first use or when no
        // live cached Transform has this name, for example a parent created after the last scan.
        if (allTransforms == null || !allTransforms.Any(t => t && t.name == parentName))
            allTransforms = Resources.FindObjectsOfTypeAll(typeof(Transform)).Cast<Transform>().ToList();
        Transform parent = null;
        foreach (Transform transform in allTransforms)
        {
            if (transform && (transform.name == parentName))
            {
                parent = transform;
            }
        }
        return Create(parent);
    }

    static public void DestroyAll(Transform parent)
    {
        Transform[] childrens = null;
        // With a null parent, every active T in the scene is destroyed. Destroy takes effect at
        // the end of the frame.
        if(parent == null)
        {
            childrens = FindObjectsOfType(typeof(T)).Cast<T>().Select(c => c.transform).ToArray();
        }
        else
        {
            childrens = parent.FindAllChildrens();
        }
        

        foreach (Transform tr in childrens)
        {
            Destroy(tr.gameObject);
        }
    }

    static public void DestroyAll(string parentName)
    {
        Transform parent = null;

        if(allTransforms == null || !allTransforms.Any(t => t && t.name == parentName))
            allTransforms = Resources.FindObjectsOfTypeAll(typeof(Transform)).Cast<Transform>().ToList();

        // Copies the list before removing destroyed entries so that the loop's enumerator stays
        // valid.
        foreach (Transform transform in allTransforms.ToList())
        {
            if(transform)
            {
                if (transform.name == parentName)
                {
                    parent = transform;
                }
            }
            else
            {
                allTransforms.Remove(transform);
                continue;
            }
           
        }

        DestroyAll(parent);
    }
}

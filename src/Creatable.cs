/*
 * Spawns instances of the Resources prefab named after T and destroys them, either under a given
 * parent or under one found by name through a static cache of every Transform.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Creatable<T> : MonoBehaviour where T : MonoBehaviour
{
    /// <summary>
    /// Static fields in a generic class are separate for each closed type, so each T keeps its own
    /// list.
    /// </summary>
    static List<Transform> allTransforms;

    static public T Create(Transform parent)
    {
        string resourcePath = typeof(T).Name;
        
        var newObject = Instantiate(Resources.Load(resourcePath));
        
        T component = ((GameObject)newObject).GetComponent<T>();

        // Passing false keeps the prefab's local position, rotation and scale relative to the new
        // parent.
        component.transform.SetParent(parent, false);
        return component;
    }

    static public T Create(string parentName)
    {
        if (allTransforms == null || !allTransforms.Any(t => t && t.name == parentName))
            allTransforms = Resources.FindObjectsOfTypeAll(typeof(Transform)).Cast<Transform>().ToList();
        Transform parent = null;
        // The loop has no break, so with several matches the last one wins. With no match, parent
        // stays null and the object lands at the scene root.
        foreach (Transform transform in allTransforms)
        {
            if (transform && transform.name == parentName)
            {
                parent = transform;
            }
        }
        return Create(parent);
    }

    static public void DestroyAll(Transform parent) 
    {
        Transform[] childrens = null;
        // A null parent, including a name that matched nothing, destroys every active object
        // carrying T in the scene.
        if (parent == null)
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

        // Iterates a copy so that destroyed entries can be removed from the cache without breaking
        // the enumeration.
        foreach (Transform transform in allTransforms.ToList())
        {
            if (transform)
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

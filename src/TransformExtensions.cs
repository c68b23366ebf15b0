using System.Linq;
using UnityEngine;

public static class TransformExtensions
{
    public static Transform[] FindAllChildrens(this Transform transform)
    {
        return transform.Cast<Transform>().ToArray();
    }
}

/*
 * Awake caches the Button, forwards each click's first child Text to onButtonClick, then runs the
 * subclass's Initialize.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public abstract class ButtonController : MonoBehaviour
{
    [HideInInspector] public Button button;
    public Action<Text> onButtonClick;
    void Awake () 
    {
		button = GetComponent<Button>();
	    button.onClick.AddListener(() =>
	    {
		    onButtonClick.Invoke(button.GetComponentInChildren<Text>());
	    });
	    Initialize();
    }
    public abstract void Initialize();
}

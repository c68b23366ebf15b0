using System;
using UnityEngine;
using UnityEngine.UI;

public class ButtonBehaviour : GameBehaviour
{
    public EventHandler<ButtonClickEventArgs> onButtonClick;

    private void Awake()
    {
        // Each click builds fresh event args, filling the name and image from any Text and Image
        // found.
        GetComponent<Button>().onClick.AddListener(()=>
        {
            var eventArgs = new ButtonClickEventArgs();
            if (GetComponent<Text>())
                eventArgs.buttonName = GetComponent<Text>().text;
            if (GetComponent<Image>())
                eventArgs.buttonImage = GetComponent<Image>();
            // Child lookups run last, so a value they find replaces one taken from this object's
            // own components.
            if (GetComponentInChildren<Text>())
                eventArgs.buttonName = GetComponentInChildren<Text>().text;
            if (GetComponentInChildren<Image>())
                eventArgs.buttonImage = GetComponentInChildren<Image>();
            // A subscriber must be attached before the first click, because the field is invoked
            // without a null check.
            onButtonClick.Invoke(this, eventArgs);
        });
    }
}

public class ButtonClickEventArgs : EventArgs
{
    public string buttonName;
    public Image buttonImage;
}

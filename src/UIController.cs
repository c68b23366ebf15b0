using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIController : MonoBehaviour
{
    public static UIController instance;
    public bool isGameMuted;
    public Text rematchDialog;

    void Awake()
    {
        instance = this;
    }

    public void ShowRematchDialog(Dictionary<string, object> data)
    {
        rematchDialog.text = data["opponentName"] + " offers a rematch for " + data["money"] + " coins";
        rematchDialog.gameObject.SetActive(true);
    }
}

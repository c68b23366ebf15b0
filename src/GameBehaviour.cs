using UnityEngine;

public class GameBehaviour : MonoBehaviour
{
    public UIController ui
    {
        get { return UIController.instance; }
    }

    public DuelPlayer gamePlayer
    {
        get { return NetworkController.instance.client; }
    }
}

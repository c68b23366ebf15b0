using UnityEngine;

public class NetworkController : MonoBehaviour
{
    public static NetworkController instance;
    public DuelPlayer client = new DuelPlayer();

    void Awake()
    {
        instance = this;
    }
}

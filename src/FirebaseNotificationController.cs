/*
 * Hooks Firebase Messaging on Start, storing each refreshed token on gamePlayer.fcmToken and
 * copying each incoming message's data into a dictionary for ui.ShowRematchDialog. On Android it
 * also reads extras from the launching activity's intent, so a rematch offer that opened the app
 * reaches the same dialog. There money is parsed to an int, while pushed messages keep it as a
 * string.
 */
using Firebase.Messaging;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FirebaseNotificationController : GameBehaviour
{
    private bool isOnAndroid
    {
        get
        {
            return Application.platform == RuntimePlatform.Android;
        }
    }

    void Start()
    {
        OnFirebaseInitialized();
    }

    public void OnFirebaseInitialized()
    {
        FirebaseMessaging.MessageReceived += FirebaseMessaging_MessageReceived;
        FirebaseMessaging.TokenReceived += FirebaseMessaging_TokenReceived;

        GetFirebaseNotificationDetails();
    }

    private void FirebaseMessaging_TokenReceived(object sender, TokenReceivedEventArgs e)
    {
        gamePlayer.fcmToken = e.Token;
    }

    private void FirebaseMessaging_MessageReceived(object sender, MessageReceivedEventArgs e)
    {
        Dictionary<string, object> allData = new Dictionary<string, object>();
        // Copied into an object-valued map so both paths hand ShowRematchDialog the same type.
        foreach (KeyValuePair<string, string> msgData in e.Message.Data)
        {
            allData.Add(msgData.Key, msgData.Value);
        }
        ui.ShowRematchDialog(allData);
    }

    private void GetFirebaseNotificationDetails()
    {
        StartCoroutine(getFirebaseNotificationDetails());
    }

    IEnumerator getFirebaseNotificationDetails()
    {
        // Other platforms end the coroutine at once.
        if (!isOnAndroid) 
            yield break;
        
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject curActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject curIntent = curActivity.Call<AndroidJavaObject>("getIntent");
        string msg = curIntent.Call<string>("getStringExtra", "action");
        // An action extra marks a launch from a notification; without it no dialog opens.
        if (!string.IsNullOrEmpty(msg))
        {
            string action = curIntent.Call<string>("getStringExtra", "action");
            string firebaseId = curIntent.Call<string>("getStringExtra", "rematchOffererFirebaseId");
            string opponentName = curIntent.Call<string>("getStringExtra", "opponentName");
            // int.Parse throws if money is absent or not numeric; "50" becomes 50.
            int money = int.Parse(curIntent.Call<string>("getStringExtra", "money"));
            Dictionary<string, object> dic = new Dictionary<string, object>() {
                {"action", action }, {"rematchOffererFirebaseId", firebaseId }, { "money", money }, {"opponentName", opponentName }
            };
            
            // Yields once, so the dialog opens on a later frame rather than inside Start.
            yield return new WaitForSeconds(0f);
                ui.ShowRematchDialog(dic);
            
        }

    }
}

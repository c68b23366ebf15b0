// Plays the host's part with the stand-ins: builds the scene, runs frames, presses, delivers messages.
using System;
using System.Collections.Generic;
using Firebase.Messaging;
using UnityEngine;
using UnityEngine.UI;

var ui = new GameObject("UI").AddComponent<UIController>();
var dialog = new GameObject("RematchDialog");
dialog.transform.SetParent(ui.transform, false);
ui.rematchDialog = dialog.AddComponent<Text>();
dialog.SetActive(false);
var network = new GameObject("Network").AddComponent<NetworkController>();
network.client.id = "player-1";
var sound = new GameObject("SoundButton");
sound.AddComponent<Button>();
var icon = sound.AddComponent<Image>();
var soundButton = sound.AddComponent<GameSoundButton>();
soundButton.mutedSprite = new Sprite { name = "muted" };
soundButton.unmutedSprite = new Sprite { name = "unmuted" };
new GameObject("Notifications").AddComponent<FirebaseNotificationController>();

Application.platform = RuntimePlatform.Android;
AndroidJavaObject.intentExtras["action"] = "rematch";
AndroidJavaObject.intentExtras["rematchOffererFirebaseId"] = "ada-token";
AndroidJavaObject.intentExtras["opponentName"] = "Ada";
AndroidJavaObject.intentExtras["money"] = "50";
MonoBehaviour.RunFrame();
Console.WriteLine("Launched from a notification: " + ui.rematchDialog.text);

sound.GetComponent<Button>().onClick.Invoke();
MonoBehaviour.RunFrame();
Console.WriteLine("Sound button pressed: muted " + ui.isGameMuted + ", icon " + icon.sprite.name);

FirebaseMessaging.ReceiveToken("token-1");
FirebaseMessaging.Receive(new Dictionary<string, string> { { "action", "rematch" }, { "opponentName", "Bob" }, { "money", "20" } });
Console.WriteLine("Stored token: " + network.client.fcmToken);
Console.WriteLine("Push message: " + ui.rematchDialog.text);

Console.WriteLine("isMine, own id: " + new DuelPlayer { id = "player-1" }.isMine + ", other id: " + new DuelPlayer { id = "player-2" }.isMine);

var prefab = new GameObject("X");
prefab.AddComponent<X>();
Resources.assets["X"] = prefab;
var shelf = new GameObject("Shelf");
X.Create("Shelf");
X.Create(shelf.transform);
Console.WriteLine("Children under Shelf: " + shelf.transform.FindAllChildrens().Length);
X.DestroyAll("Shelf");
Console.WriteLine("After DestroyAll(\"Shelf\"): " + shelf.transform.FindAllChildrens().Length);

class X : Creatable<X>
{
}

using System.Collections.Generic;
using Firebase.Messaging;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Box : Creatable<Box> { }
public class Crate : Creatable<Crate> { }
public class Choice : CreatableButton<Choice> { }

public class Labelled : ButtonController
{
    public Text clicked;

    public override void Initialize()
    {
        onButtonClick = text => clicked = text;
    }
}

public class GameTests
{
    static UIController Scene()
    {
        var ui = new GameObject("UI").AddComponent<UIController>();
        var dialog = new GameObject("Dialog");
        dialog.transform.SetParent(ui.transform, false);
        ui.rematchDialog = dialog.AddComponent<Text>();
        dialog.SetActive(false);
        new GameObject("Network").AddComponent<NetworkController>().client.id = "me";
        return ui;
    }

    static GameObject Button(string name)
    {
        var button = new GameObject(name);
        button.AddComponent<Button>();
        return button;
    }

    static Text Child(GameObject parent, string text)
    {
        var child = new GameObject("Label");
        child.transform.SetParent(parent.transform, false);
        var label = child.AddComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject Prefab<T>() where T : Component
    {
        var prefab = Button(typeof(T).Name);
        prefab.AddComponent<T>();
        Resources.assets[typeof(T).Name] = prefab;
        return prefab;
    }

    [Fact]
    public void ButtonBehaviourReportsLabelOnChildAndOwnImage()
    {
        var button = Button("Play");
        var image = button.AddComponent<Image>();
        Child(button, "Play now");
        ButtonClickEventArgs args = null;
        button.AddComponent<ButtonBehaviour>().onButtonClick = (sender, e) => args = e;
        button.GetComponent<Button>().onClick.Invoke();
        Assert.Equal("Play now", args.buttonName);
        Assert.Same(image, args.buttonImage);
    }

    [Fact]
    public void ButtonControllerHandsChildTextToInitializedHandler()
    {
        var button = Button("Answer");
        var controller = button.AddComponent<Labelled>();
        var label = Child(button, "42");
        button.GetComponent<Button>().onClick.Invoke();
        Assert.Same(label, controller.clicked);
    }

    [Fact]
    public void SoundButtonFlipsMuteAndIconOnNextFrame()
    {
        var ui = Scene();
        var button = Button("Sound");
        var image = button.AddComponent<Image>();
        var sound = button.AddComponent<GameSoundButton>();
        sound.mutedSprite = new Sprite();
        sound.unmutedSprite = new Sprite();
        MonoBehaviour.RunFrame();
        button.GetComponent<Button>().onClick.Invoke();
        MonoBehaviour.RunFrame();
        Assert.True(ui.isGameMuted);
        Assert.Same(sound.mutedSprite, image.sprite);
        button.GetComponent<Button>().onClick.Invoke();
        MonoBehaviour.RunFrame();
        Assert.Same(sound.unmutedSprite, image.sprite);
    }

    [Fact]
    public void CreatableCreatesUnderParentAndDestroysItsChildren()
    {
        Prefab<Box>();
        var loose = Box.Create("Shelf");
        var shelf = new GameObject("Shelf").transform;
        Box.Create("Shelf");
        Box.Create(shelf);
        Assert.Equal(2, shelf.FindAllChildrens().Length);
        Box.DestroyAll("Shelf");
        Assert.Empty(shelf.FindAllChildrens());
        Assert.True(loose);
    }

    [Fact]
    public void UnknownParentNameMeansSceneRootAndEveryActiveInstance()
    {
        var prefab = Prefab<Crate>();
        var other = new GameObject("Other");
        var crate = Crate.Create("Nowhere");
        Assert.Null(crate.transform.parent);
        Crate.DestroyAll("Nowhere");
        Assert.False(crate);
        Assert.True(other);
        Assert.True(prefab);
    }

    [Fact]
    public void CreatableButtonShowsInactivePrefabAndReportsPress()
    {
        Prefab<Choice>().SetActive(false);
        Choice.Create("Panel");
        var panel = new GameObject("Panel");
        var choice = Choice.Create("Panel");
        object pressed = null;
        choice.onButtonClick = (sender, e) => pressed = sender;
        choice.GetComponent<Button>().onClick.Invoke();
        Assert.Same(choice, panel.transform.GetComponentInChildren<Choice>());
        Assert.Same(choice, pressed);
    }

    [Fact]
    public void PushTokenIsStoredAndMessageShowsRematch()
    {
        var ui = Scene();
        new GameObject("Notifications").AddComponent<FirebaseNotificationController>();
        MonoBehaviour.RunFrame();
        FirebaseMessaging.ReceiveToken("token");
        FirebaseMessaging.Receive(new Dictionary<string, string> { { "opponentName", "Bo" }, { "money", "20" } });
        Assert.Equal("token", NetworkController.instance.client.fcmToken);
        Assert.Equal("Bo offers a rematch for 20 coins", ui.GetComponentInChildren<Text>().text);
    }

    [Theory]
    [InlineData(RuntimePlatform.Android, "50", "Ada offers a rematch for 50 coins")]
    [InlineData(RuntimePlatform.LinuxEditor, "50", null)]
    [InlineData(RuntimePlatform.Android, "lots", null)]
    public void LaunchIntentShowsRematchOnAndroidWithNumericMoney(RuntimePlatform platform, string money, string shown)
    {
        var ui = Scene();
        new GameObject("Notifications").AddComponent<FirebaseNotificationController>();
        Application.platform = platform;
        AndroidJavaObject.intentExtras = new Dictionary<string, string> { { "action", "rematch" }, { "opponentName", "Ada" }, { "money", money } };
        MonoBehaviour.RunFrame();
        Assert.Equal(shown, ui.GetComponentInChildren<Text>()?.text);
    }

    [Fact]
    public void IsMineComparesWithConnectedClient()
    {
        Scene();
        Assert.True(new DuelPlayer { id = "me" }.isMine);
        Assert.False(new DuelPlayer { id = "you" }.isMine);
    }
}

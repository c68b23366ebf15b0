using UnityEngine;
using UnityEngine.UI;

public class GameSoundButton : ButtonBehaviour
{
    public Sprite mutedSprite;
    public Sprite unmutedSprite;

    private Image image;

    // Start is called before the first frame update
    void Start()
    {
        image = GetComponent<Image>();
        onButtonClick += OnButtonClick;
    }

    private void OnButtonClick(object sender, ButtonClickEventArgs e)
    {
        // Only the flag is flipped here; Update swaps the icon on the next frame.
        ui.isGameMuted = !ui.isGameMuted;
    }

    // Update is called once per frame
    public void Update()
    {
        // Polled every frame so the icon also follows mute changes made elsewhere.
        if (ui.isGameMuted)
        {
            image.sprite = this.mutedSprite;
        }
        else
        {
            image.sprite = unmutedSprite;
        }
    }
}

/*
 * Holds one duel participant's serializable state: score, lives, coins, jokers and turn flags.
 * isMine marks the local player by comparing id with the networked client's id.
 */
using System.Collections.Generic;

[System.Serializable]
public class DuelPlayer
{
    public string id;
    public string userName;
    public string photo;
    public int points;
    public int lives;
    public int generalCoin;
    public int flag;
    public int avatarID;
    public int level;
    public bool myTurn;
    public List<string> jokers;
    public int knowedQuestionsCount;
    public bool isWinner;
    public bool isHighestPointedPlayer;
    public string fcmToken;

    public bool isMine
    {
        get
        {
            // Needs NetworkController.instance and its client set whenever read.
            return this.id == NetworkController.instance.client.id;
        }
    }
}

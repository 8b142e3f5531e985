/*
 * Fills and shows a download panel for another game when given its package id. DownLoad then opens
 * that id's store page and closes the panel.
 */
using UnityEngine;

public class UIDownLoad : MonoBehaviour {
    public GameObject DownLoadPanel;
    public UILabel GameName;
    public UILabel GameDesLabel;
    public UISprite GameIcon;
    public UITexture GamePoster;
    string GameLink;

    /// <summary>
    /// The four arrays are parallel: the same index gives the package id, title, description and
    /// icon sprite name. A new game needs an entry at the same position in every array.
    /// </summary>
    [HideInInspector]
    public string[] GamesList = new string[] { "com.talkingkitten.bubbles", "com.talkingpuppy.bubbles",
        "com.talking.monkey.run", "com.talkingpuppy.runner", "com.pet.go",
        "com.lily.talking.puppy", "com.talking.chick.run", "com.pet.mania.puzzle", "com.talking.petpinball" };
    string[] GameNames = new string[] {"Kitten Bubble","Puppy Bubble",
        "Monkey Run","Puppy Runner","Pet GO", "My Talking Puppy", "Chick Run", "Pet Mania", "Pet PinBall"};
    string[] GameDes = new string[] { "Cute kittens, colorful bubbles, beautiful music, amazing special effects",
        "Do you remember that cute talking puppy, his companion came to a world full of bubbles in order to find bones",
    "Monkey Run is a simple and really adventurous run game where you can meet your new best friend and go for a run! ",
    "Our talking puppy is probably too excited to play during the day, he even dreamed that he came to a strange world. ",
    "This is a world parallel to the real world. The difference is that here are lovely pets.",
    "Puppy is furry and cute, take care of him! Keep your cute baby puppy at home to make you relax",
    "Chick run is the best free running game where you can meet your new best friend and go for a run!",
    "Pet Mania is the theme of pets game, the completion of the pets with their qualifying!",
    "Pet Pinball combines the greatest cute pets of all time with the definitive video game pinball experience of all time."
};
    string[] GameIconLink = new string[] { "Games_Icon_31", "Games_Icon_16", "Games_Icon_21", "Games_Icon_24", "Games_Icon_17","Games_Icon_18", "Games_Icon_20", "Games_Icon_22", "Games_Icon_19" };
    void Start()
    {
        
    }
    /// <summary>
    /// The link is stored for DownLoad, and its position in GamesList selects the texts. An id not
    /// found in the list falls back to index 0, so the first game's details are shown.
    /// </summary>
    public void OpenDownLoadPanel(string link)
    {
        GameLink = link;
        DownLoadPanel.SetActive(true);
        int _index = 0;
        for (int i = 0; i < GamesList.Length; i++)
        {
            if(link == GamesList[i])
            {
                _index = i;
                break;
            }
        }
        GameName.text = GameNames[_index];
        GameDesLabel.text = GameDes[_index];
        GameIcon.spriteName = GameIconLink[_index];

        // The poster is loaded from a Resources "DownLoad" folder under the game's display title,
        // for example "DownLoad/Pet GO". If the asset is missing, the poster becomes null.
        GamePoster.mainTexture = Resources.Load("DownLoad/" + GameNames[_index], typeof(Texture)) as Texture;

    }

    public void CloseDownLoadPanel()
    {
        DownLoadPanel.SetActive(false);
    }

    public void DownLoad()
    {
        // The market scheme is handled by the Android store app. The id comes from the last
        // OpenDownLoadPanel call.
        Application.OpenURL("market://details?id=" + GameLink);        
        DownLoadPanel.SetActive(false);
    }
}

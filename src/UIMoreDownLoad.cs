using UnityEngine;

public class UIMoreDownLoad : MonoBehaviour {
    public GameObject DownLoadPanel;
    public UILabel GameName;
    public UISprite GameIcon;
    public UITexture GamePoster;
    string GameLink = string.Empty;
    string[] GamesList = {"com.lily.talking.dinosaur"
        ,"com.talkingpuppy.bubbles"
        ,"com.talkingkitten.bubbles"
        ,"com.pet.mania.puzzle"
        ,"com.lily.talking.puppy"
        ,"com.talkingpet.pop"
        ,"com.pet.go"

            ,"com.lily.times.tiger1.all"
,"com.lily.times.chick1.all"
,"com.lily.times.dragon1.all"
,"com.lily.times.pony1.all"
,"com.lily.times.calf1.all"
,"com.lily.times.sheep1.all"
,"com.lily.times.snake1.all"
,"com.lily.times.mouse1.all"
,"com.lily.times.rabbit1.all"
,"com.lily.times.piggy1.all"
,"com.lily.times.dog1.all"

,"com.talking.pony.dash"
,"com.talking.monkey.run"
,"com.talking.petpinball"
,"com.talking.chick.run"
,"com.talkingpuppy.runner"
,"com.lily.times.monkey1.all"
,"com.lily.talking.dog"
,"com.lily.candy.cats"
,"com.lily.talking.parrot"
,"com.lily.talking.bird"
    };
    string[] GameNames = {"Talking Dinosaur","Puppy Bubble","Kitten Bubble","Pet Mania","My Talking Puppy","Puppy Pop","Pet GO",
        "Talking Tiger","Talking Chick","Talking Dragon","Talking Pony","Talking Calf","Talking Sheep","Talking Snake","Talking Mouse","Talking Rabbit","Talking Pig","Talking Puppy",
        "Pony Dush","Monkey Run","Pet PinBall","Chick Run","Puppy Runner","Talking Monkey",
        "Talking Dog","Candy Cats","Talking Parrot","Talking Bird"
    };
    string[] GameIconLink = {"More_24","a13","More_23","a15","More_16","More_18","More_17",
        "a2","a3","a4","a5","a6","a7","a8","a9","a10","a11","a12",
        "More_19","More_20","More_21","More_22","a14","a1"
        , "More_25","More_26","More_27","More_28"
    };
    public void OpenDownLoadPanel(string link)
    {
        GameLink = link;
        DownLoadPanel.SetActive(true);
        int _index = 0;
        // A package not in GamesList leaves _index at 0, so the panel shows the first entry's
        // name, icon and poster while GameLink still holds the requested package.
        for (int i = 0; i < GamesList.Length; i++)
        {
            if (link == GamesList[i])
            {
                _index = i;
                break;
            }
        }
        GameName.text = GameNames[_index];
        GameIcon.spriteName = GameIconLink[_index];
        // The poster asset is looked up by display name under a Resources "DownLoad" folder, and a
        // missing asset yields a null texture.
        GamePoster.mainTexture = Resources.Load("DownLoad/" + GameNames[_index], typeof(Texture)) as Texture;
    }
    public void CloseDownLoadPanel()
    {
        DownLoadPanel.SetActive(false);
    }
    public void DownLoad()
    {
        Application.OpenURL("market://details?id=" + GameLink);
        DownLoadPanel.SetActive(false);
    }
}

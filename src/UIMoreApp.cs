/*
 * Maps a cross-promotion button to a package identifier and passes it to UIMoreDownLoad, which
 * fills and opens the download panel for that package.
 */
using UnityEngine;

public class UIMoreApp : MonoBehaviour
{
    public UIMoreDownLoad DownLoad;
    string[] moreApp = { "com.talkingpuppy.bubbles", "com.talkingpuppy.runner", "com.pet.mania.puzzle","com.lily.times.monkey1.all"
                            ,"com.lily.times.tiger1.all","com.lily.times.chick1.all","com.lily.times.dragon1.all","com.lily.times.pony1.all"
                            ,"com.lily.times.calf1.all","com.lily.times.sheep1.all","com.lily.times.snake1.all","com.lily.times.mouse1.all"
                            ,"com.lily.times.rabbit1.all","com.lily.times.piggy1.all","com.lily.times.dog1.all","com.talkingpet.pop"
                            ,"com.pet.go","com.lily.talking.puppy","com.talking.pony.dash","com.talking.monkey.run"
                            ,"com.talking.petpinball","com.talking.chick.run" ,"com.talkingkitten.bubbles"
                            ,"com.lily.talking.dinosaur"
                            ,"com.lily.talking.dog"
                            ,"com.lily.candy.cats"
                            ,"com.lily.talking.parrot"
                            ,"com.lily.talking.bird"
    };
    /// <summary>
    /// ButtonName must be a decimal index into moreApp, so "3" picks the fourth entry; int.Parse
    /// throws on other text, and an index past the end throws as well.
    /// </summary>
    public void ClickMoreApp(string ButtonName)
    {
        int i = int.Parse(ButtonName);
        DownLoad.OpenDownLoadPanel(moreApp[i]);
    }
}

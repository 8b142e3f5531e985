/*
 * Runs a tornado move on the pet: particles at the pet's position, a two-turn spin, then a 30-unit
 * rise, after which the pet is reset to idle. The button is unlocked by the same HaveBuyBall flag
 * and rewarded video as the drag panel. A different move reported through MoveComplete, or
 * disabling this object, stops a running tornado by killing the pet's tweens and stopping the
 * particles.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Advertisements;

public class DragonTornado : MonoBehaviour 
{
    public GameObject Button;
    public GameObject ButtonPoint;
    public GameObject UpgradeLight;
    PlayerAniController playerControl;
    Transform Player;
    Transform TornadoTra;
    ParticleSystem TornadoPar;
    bool IsMove;
	
	void Awake () 
    {
        playerControl = FindObjectOfType<PlayerAniController>();
        Player = playerControl.transform;
        // The Tornado effect is looked up under the pet's grandparent, so the pet must sit two
        // levels below that object.
        Transform OutDoor = Player.parent.parent;
        TornadoTra = OutDoor.FindChild("Tornado");
        TornadoPar = TornadoTra.GetComponent<ParticleSystem>();
	}

    void OnEnable()
    {
        // With the flag unset, the button appears only while an ad is ready; with the flag set, it
        // is always shown.
        if (PlayerPrefs.GetInt("HaveBuyBall", 0) == 0)
        {
            if (Advertisement.IsReady("rewardedVideo"))
            {
                ButtonPoint.SetActive(true);
                Button.SetActive(true);
            }
            else
            {
                Button.SetActive(false);
            }
        }
        else
        {
            ButtonPoint.SetActive(false);
            Button.SetActive(true);
        }

        if (UpgradeLight.activeSelf)
        {
            UpgradeLight.SetActive(false);
        }
    }

    void OnDisable()
    {
        if (IsMove)
        {
            IsMove = false;

            Player.DOKill();
            playerControl.ResetPlayerIdlePos();
            TornadoPar.Stop();
        }
    }

    public void ClickButton()
    {
        if (PlayerPrefs.GetInt("HaveBuyBall", 0) != 0)
        {
            ShowTornado();
        }
        else
        {
            if (Advertisement.IsReady("rewardedVideo"))
            {
                Advertisement.Show("rewardedVideo", new ShowOptions()
                {
                    resultCallback = result =>
                    {
                        if (result == ShowResult.Finished)
                        {
                            PlayerPrefs.SetInt("HaveBuyBall", 1);

                            // The flag is stored either way; the UI objects are touched only if
                            // the outdoor UI still exists when the ad closes.
                            if (UIOutDoor.instance != null)
                            {
                                ButtonPoint.SetActive(false);
                                UpgradeLight.SetActive(true);
                                Invoke("HideLight", 3f);
                            }
                        }
                    }
                });
            }
        }
    }

    void HideLight()
    {
        UpgradeLight.SetActive(false);
    }

    void Start()
    {
        // Subscribes in Start because playerControl is found in Awake; OnDestroy removes the
        // handler.
        playerControl.MoveComplete += HandleMoveComplete;
    }

    void OnDestroy()
    {
        playerControl.MoveComplete -= HandleMoveComplete;
    }

    void HandleMoveComplete(object sender, int e)
    {
        // Code -1 is ignored; any other code means another move started, so the tornado is cut
        // short.
        if (e != -1)
        {
            if (TornadoPar.isPlaying || IsMove)
            {
                IsMove = false;
                // DOKill removes both the spin and the rise, so neither OnRotateEnd nor OnMoveEnd
                // runs afterwards.
                Player.DOKill();
                playerControl.ResetPlayerIdlePos();
                TornadoPar.Stop();
            }
        }
    }

    public void ShowTornado()
    {
        // Nothing happens while the particles still play, so repeated clicks cannot stack spins.
        if (TornadoPar.isStopped)
        {
            IsMove = true;

            TornadoTra.position = Player.position;

            TornadoPar.Play();

            // LocalAxisAdd adds 720 degrees to the current rotation: two full turns over 3 s,
            // starting slowly.
            Player.DORotate(new Vector3(0, 720f, 0), 3f, RotateMode.LocalAxisAdd).OnComplete(OnRotateEnd).SetAutoKill(true).SetEase(Ease.InCubic);
        }
    }


	void OnRotateEnd()
    {
        Vector3 NewPos = new Vector3(Player.position.x, Player.position.y + 30f, Player.position.z);
        Player.DOMove(NewPos, 5f).OnComplete(OnMoveEnd).SetAutoKill(true);
    }

    void OnMoveEnd()
    {
        IsMove = false;
        playerControl.ResetPlayerIdlePos();
    }
}

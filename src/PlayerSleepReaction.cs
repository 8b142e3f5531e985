/*
 * Flips the stored sleep flag on each reaction and makes the pet look asleep or awake to match.
 * Init calls PlayerSleepChange once, so the stored state is shown from the start.
 * PlayerSleepChange finds renderers if needed, sets the Animator "Sleep" bool, toggles the
 * background and zzzz objects, plays the sleep sound, and calls SleepSet. SleepSet applies
 * per-type blend shapes or hands off to the scene's cat or bird sleep controllers.
 */
using UnityEngine;

public class PlayerSleepReaction : PlayerReaction
{
    /// <summary>
    /// This local enum is separate from PlayerAniController.PlayerType. CurrentType is chosen in
    /// the inspector, not read from PlayerPrefsKey.
    /// </summary>
    public enum PlayerType//角色的类型
    {
		Monkey,
		Dog,
		Chick,
		Mouse,
		Dragon,
		Snake,
		Rabbit,
		Sheep,
		Pig,
		Pony,
		Calf,
		Tiger,
		Cat,
		PuppyAndChick,
		HuskyDog,
		Dinosaur,
		Bird,
		Parrot,
		Puppy
    }
    /// <summary>
    /// Found lazily in PlayerSleepChange when unassigned. The second renderer is used only for
    /// HuskyDog.
    /// </summary>
    public SkinnedMeshRenderer skinnedmeshrender;
    public SkinnedMeshRenderer skinnedmeshrender2;
    public Animator PlayerAni;//动作动画
    public PlayerType CurrentType;//当前角色类型
    public GameObject hidebg;//隐藏背景
    public GameObject zzzz;//睡觉动画
    public AudioClip _clip;//点击音效
    public AudioClip _clipsleep;//睡觉音效
    protected override void SpecificInit()
	{
		base.SpecificInit();
        PlayerSleepChange();//角色睡眠切换
    }
    protected override void ImmediateReaction()
	{
        // The flag is stored before PlayerSleepChange runs, so it applies the new state.
        if (PlayerPrefsKey.GetStatePLayerIsSleepData())
        {
            PlayerPrefsKey.SetStatePLayerIsSleepData(false);
        }
        else
        {
            PlayerPrefsKey.SetStatePLayerIsSleepData(true);
        }
        if (PlayerStateManager.instance)
        {
            PlayerStateManager.instance.ChangePlayerIsSleep();
        }
        // The click sound needs both a clip and an audio source.
        if (_clip)
		{
            if (audiosource)
            {
                audiosource.PlayOneShot(_clip);
            }
        }
        PlayerSleepChange();
    }
    /// <summary>
    /// 角色睡觉切换
    /// </summary>
    private void PlayerSleepChange()
	{
        //根据角色类型选择不同的动作
        if (!skinnedmeshrender)
		{
			// Dog takes the second renderer under the animator's object. HuskyDog also takes the
			// second renderer under the sibling "Puppy_Model2". Every other type takes whatever
			// SkinnedMeshRenderer FindObjectOfType returns in the scene.
			if (CurrentType == PlayerType.Dog) {
				SkinnedMeshRenderer[] _playerrenders = PlayerAni.gameObject.GetComponentsInChildren <SkinnedMeshRenderer>();
				skinnedmeshrender = _playerrenders[1];
			} else {
				if (CurrentType == PlayerType.HuskyDog) {
					SkinnedMeshRenderer[] _playerrenders = PlayerAni.gameObject.GetComponentsInChildren <SkinnedMeshRenderer>();
					skinnedmeshrender = _playerrenders[1];
					SkinnedMeshRenderer[] _playerrenders2 = PlayerAni.transform.parent.FindChild ("Puppy_Model2").GetComponentsInChildren<SkinnedMeshRenderer>();
					skinnedmeshrender2 = _playerrenders2 [1];
				} else {
					skinnedmeshrender = GameObject.FindObjectOfType<SkinnedMeshRenderer> ();
				}
			}
        }
        //睡觉
        if (PlayerPrefsKey.GetStatePLayerIsSleepData())
		{
            
			// Blend shapes change only once a renderer was found, so SleepSet is skipped without
			// one.
			if (skinnedmeshrender) {
                SleepSet(true);
            }
            //触发睡觉动画
            if (PlayerAni&&PlayerAni.isInitialized)
            {
                PlayerAni.SetBool("Sleep", true);
                PlayerPrefsKey.PlayerIsSleep = true;
				if (CurrentType == PlayerType.HuskyDog) {
					Animator _husky_red = PlayerAni.transform.parent.FindChild ("Puppy_Model2").GetComponent<Animator> ();
					if (_husky_red != null) {
						_husky_red.SetBool ("Sleep", true);
					}
				}
            }
            // Both objects are toggled on every call, so they must be assigned.
            hidebg.SetActive(true);
            zzzz.SetActive(true);
            // The sleep clip becomes the source's main clip, so it replaces what that source was
            // playing.
            if (_clipsleep && audiosource)
            {
                audiosource.clip = _clipsleep;
                audiosource.Play();
            }
        }
        else
		{
            if (PlayerAni&&PlayerAni.isInitialized)
            {
                PlayerAni.SetBool("Sleep", false);
                PlayerPrefsKey.PlayerIsSleep = false;
				if (CurrentType == PlayerType.HuskyDog) {
					Animator _husky_red = PlayerAni.transform.parent.FindChild ("Puppy_Model2").GetComponent<Animator> ();
					if (_husky_red != null) {
						_husky_red.SetBool ("Sleep", false);
					}
				}
            }
            if (skinnedmeshrender)
			{
                SleepSet(false);
            }
            hidebg.SetActive(false);
            zzzz.SetActive(false);
        }
    }
    /// <summary>
    /// 角色睡眠切换
    /// </summary>
    /// <param name="EnterSleep">If set to <c>true</c> enter sleep.</param>
    private void SleepSet(bool EnterSleep)
	{
        // 100 means asleep and 0 means awake. Mouse and Puppy use shape 18, HuskyDog uses 18 on
        // both renderers, Dog uses 0, and the grouped types use 7. Chick, Snake, PuppyAndChick and
        // Dinosaur have no case and change nothing here.
        switch (CurrentType)
		{
            case PlayerType.Mouse:
            case PlayerType.Puppy:
                if (EnterSleep)
				{
                    skinnedmeshrender.SetBlendShapeWeight(18, 100);
                }
                else
				{
                    skinnedmeshrender.SetBlendShapeWeight(18, 0);
                }
                break;
		case PlayerType.HuskyDog:
                if (EnterSleep)
				{
					skinnedmeshrender.SetBlendShapeWeight(18, 100);
					// Needs skinnedmeshrender2, which is found only when CurrentType is HuskyDog.
					skinnedmeshrender2.SetBlendShapeWeight(18, 100);
                }
                else
				{
					skinnedmeshrender.SetBlendShapeWeight(18, 0);
					skinnedmeshrender2.SetBlendShapeWeight(18, 0);
                }
                break;
            case PlayerType.Dog:
			// Only Dog models whose animator object name contains one of these four substrings get
			// the blend shape.
			if (PlayerAni.gameObject.name.Contains ("BullDog") || PlayerAni.gameObject.name.Contains ("Cocker") 
				|| PlayerAni.gameObject.name.Contains ("Malamute") || PlayerAni.gameObject.name.Contains ("Sichu")) {
                	if (EnterSleep)
					{
						skinnedmeshrender.SetBlendShapeWeight(0, 100);
					}else{
						skinnedmeshrender.SetBlendShapeWeight(0, 0);
					}
				}
                break;

			case PlayerType.Dragon:
			case PlayerType.Monkey:
			case PlayerType.Rabbit:
			case PlayerType.Sheep:
			case PlayerType.Pig:
			case PlayerType.Pony:
			case PlayerType.Calf:
			case PlayerType.Tiger:
                if (EnterSleep)
				{
                    skinnedmeshrender.SetBlendShapeWeight(7, 100);
                }
                else
				{
                    skinnedmeshrender.SetBlendShapeWeight(7, 0);
                }
                break;
			// Cat, Bird and Parrot use no blend shape. They set PlayerPrefsKey.PlayerIsSleep first
			// and then ask a sleep controller in the scene to update, if one exists.
			case PlayerType.Cat:
				if (EnterSleep) {
					PlayerPrefsKey.PlayerIsSleep = true;
				} else {
					PlayerPrefsKey.PlayerIsSleep = false;
				}
				PlayerSleepCat _playersleepcat = GameObject.FindObjectOfType<PlayerSleepCat> ();
				if (_playersleepcat)
				{
					_playersleepcat.SetState ();
				}
				break;
				case PlayerType.Bird:
					case PlayerType.Parrot:
					if (EnterSleep) {
					PlayerPrefsKey.PlayerIsSleep = true;
				} else {
					PlayerPrefsKey.PlayerIsSleep = false;
				}
				PlayerSleepControl _playersleepbird = GameObject.FindObjectOfType<PlayerSleepControl> ();
				if (_playersleepbird)
				{
					_playersleepbird.SetRenderState ();
				}
				break;
        }
    }
}

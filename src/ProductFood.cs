/*
 * Spawns a food prefab into this slot and wires it to the click reactions. Awake chooses IsCanMove
 * by player type and seeds three foods on first install. ProductFoodNow loads the prefab from
 * Resources and, for types that don't move, attaches a copy of a target pivot. It places a copy
 * under this transform, optionally slides it in, and passes the value and targets to the food's
 * components. It then points the collection's first two reactions at the new food and, for types
 * that don't move, at a fresh end interaction object.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using RootMotion.FinalIK;

public class ProductFood : MonoBehaviour
{
    public enum LeftOrRight
    {
        left,
        right
    }
    private Food food;
    public PLayerReactionCollection clickreactioncollection;
    public Transform move_target;
	/// <summary>
	/// Copied to each food's ClickFoodTrigger.ClickIsMove. When false, the food gets a pivot child
	/// and reaction 1 gets a left or right end target.
	/// </summary>
	private bool IsCanMove = false;
    public InteractionSystem interactionSystem;
    public LeftOrRight currentleftorright = LeftOrRight.left;
    private GameObject _interactionobjleftend;
    private GameObject _interactionobjrightend;
    /// <summary>
    /// Local rest spot of the food. Slides start 2 units to either side on x.
    /// </summary>
    private Vector3 ItemPos = new Vector3(0,0,0.11f);

    [HideInInspector]
    public bool Is_Can_Eat_Food = true;

    private void Awake()
    {
		switch (PlayerPrefsKey.GetPlayerType()) {
		case PlayerAniController.PlayerType.Puppy:
		case PlayerAniController.PlayerType.Snake:
		case PlayerAniController.PlayerType.Pig:
		case PlayerAniController.PlayerType.Cat:
		case PlayerAniController.PlayerType.HuskyDog:
		case PlayerAniController.PlayerType.Dinosaur:
		case PlayerAniController.PlayerType.Bird:
		case PlayerAniController.PlayerType.Parrot:
		case PlayerAniController.PlayerType.Dog:
			IsCanMove = true;
			break;
		default:
			IsCanMove = false;
			break;
		}

        // Clearing the flag first makes this run once, even when several ProductFood objects wake.
        // Each seeded food starts with count 1 and value 5.
        if (PlayerPrefsKey.IsFirstInstall)
        {
            PlayerPrefsKey.IsFirstInstall = false;
            //蛋糕
            PlayerPrefsKey.AddCurrentFood("Cake", 1, 5f);
            PlayerPrefsKey.AddCurrentFood("Chocolatecake", 1, 5f);
            PlayerPrefsKey.AddCurrentFood("Burrito", 1, 5f);
        }
    }
	/// <summary>
	/// 生成食物
	/// </summary>
	/// <param name="_food_name">食物名称</param>
	/// <param name="_eatfoodvalue">食物加值</param>
	/// <param name="_move_tag">Move tag.</param>
    public void ProductFoodNow(string _food_name, float _eatfoodvalue, int _move_tag)
    {
        // _food_name is the first field of a stored food entry and must match a prefab under
        // Resources.
        GameObject _obj = Instantiate(Resources.Load(_food_name, typeof(GameObject))) as GameObject;

        if (!IsCanMove)
        {
        
            GameObject _interactionobj = null;
            if (currentleftorright == LeftOrRight.left)
            {
                _interactionobj = Instantiate(interactionSystem.transform.FindChild("Target PivotLeft").gameObject);
            }
            else
            {
                _interactionobj = Instantiate(interactionSystem.transform.FindChild("Target PivotRight").gameObject);
            }
		_interactionobj.transform.parent = _obj.transform;
		_interactionobj.transform.position = Vector3.zero;
	}
		// The copy keeps any pivot child added above. The first instance is only a template and is
		// destroyed right after.
		GameObject _food_obj = GameObject.Instantiate(_obj);
        //分别给刚生成的实例对象food和预加载的Food游戏对象更新名称和父物体
        _food_obj.name = _food_name;
        _food_obj.transform.parent = transform;
        _food_obj.transform.localPosition = ItemPos;
        GameObject.DestroyImmediate(_obj);
		// Move tag 1 starts 2 units to the right and tag 2 starts 2 units to the left. Both tween
		// back to the rest spot in 0.3 seconds. Any other tag, such as 3 from a refill, places the
		// food directly.
		if (_move_tag == 1) {
			_food_obj.transform.localPosition = ItemPos + new Vector3 (2, 0, 0);
			_food_obj.transform.DOLocalMoveX (ItemPos.x, 0.3f, false);
		} else if(_move_tag == 2){
			_food_obj.transform.localPosition = ItemPos - new Vector3 (2, 0, 0);
			_food_obj.transform.DOLocalMoveX (ItemPos.x, 0.3f, false);
		}
		// The prefab must carry ClickFoodTrigger and DelayRemoveFood components.
		ClickFoodTrigger _clickfood = _food_obj.GetComponent<ClickFoodTrigger> ();
		_clickfood.EatFoodValue = _eatfoodvalue;
		_clickfood.playreactioncollection = clickreactioncollection;
		_clickfood.move_target = move_target;
		_clickfood.ClickIsMove = IsCanMove;

		_food_obj.GetComponent<DelayRemoveFood> ().move_target = move_target;
        

        // reactions[0] and reactions[1] must be PLayerFinalIkEnterReaction. Each spawn overwrites
        // reaction 0's target, so it points at the food most recently spawned with this
        // collection.
        PLayerFinalIkEnterReaction reaction_0 = clickreactioncollection.reactions[0] as PLayerFinalIkEnterReaction;
        reaction_0.interactionObj = _food_obj.GetComponent<InteractionObject>();
        reaction_0.interactionSystem = this.interactionSystem;

        PLayerFinalIkEnterReaction reaction_1 = clickreactioncollection.reactions[1] as PLayerFinalIkEnterReaction;
        reaction_1.interactionSystem = this.interactionSystem;
        if (!IsCanMove)
        {
        
            if (currentleftorright == LeftOrRight.left)
		{
            // The previous end copy for this side is removed first, so each slot keeps at most one
            // per side.
            if (_interactionobjleftend)
			{
                GameObject.DestroyImmediate(_interactionobjleftend);
            }
            _interactionobjleftend = Instantiate(interactionSystem.transform.FindChild("LeftInteraction").gameObject);
            _interactionobjleftend.transform.position = interactionSystem.transform.FindChild("LeftInteraction").transform.position;
            reaction_1.interactionObj = _interactionobjleftend.GetComponent<InteractionObject>();
        }
        else
        {
            if (_interactionobjrightend)
            {
                GameObject.DestroyImmediate(_interactionobjrightend);
            }
                _interactionobjrightend = Instantiate(interactionSystem.transform.FindChild("RightInteraction").gameObject);
                _interactionobjrightend.transform.position = interactionSystem.transform.FindChild("RightInteraction").transform.position;
            reaction_1.interactionObj = _interactionobjrightend.GetComponent<InteractionObject>();
        }
    }
		

    }

    public void Start()
    {
        // Resets the flag so that eating is allowed at start.
        Is_Can_Eat_Food = true;
    }
    /// <summary>
    /// 开始等待可以吃食物
    /// </summary>
    public void StartWaitEatFood()
    {
        StartCoroutine(WaitEatFood());
    }
    /// <summary>
    /// 等待可以吃食物
    /// </summary>
    /// <returns>The eat food.</returns>
    IEnumerator WaitEatFood()
    {
        // Eating is blocked for two seconds and then allowed again.
        Is_Can_Eat_Food = false;
        yield return new WaitForSeconds(2);
        Is_Can_Eat_Food = true;
    }
}

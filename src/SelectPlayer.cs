using UnityEngine;

/// <summary>
/// Swaps the current pet and its UI for the prefab chosen by index, keeping the first pet's
/// placement.
/// </summary>
public class SelectPlayer : MonoBehaviour {

    public enum sceneType
    {
        outdoor,
        livingroom,
        bedroom,
        kitchenroom
    };

    public GameObject[] AnimalUI;
    public GameObject[] PetsControl;
    public GameObject[] Pos;
    public GameObject SelectPanel;
    public GameObject CurrentUI;
    public GameObject CurrentAnimals;

    public Transform PetParent;

    public sceneType currentScene;

    private Vector3 DefaultPos = Vector3.zero;
    private Quaternion DefaultRotate;

    void Start () {
        if (CurrentUI == null)
        {
            CurrentUI = FindObjectOfType<UIOutDoor>().gameObject;
        }
        if (CurrentAnimals == null)
        {
            CurrentAnimals = FindObjectOfType<PlayerAniController>().transform.parent.gameObject;
        }
        if (PetParent == null)
        {
            PetParent = CurrentAnimals.transform.parent;
        }
	}

    public void ShowSelect()
    {
        SelectPanel.SetActive(true);
    }

    public void HideSelect()
    {
        SelectPanel.SetActive(false);
    }

    public void ChangePets(string name)
    {
        // The button name carries the pet index, so "2" selects PetsControl[2]; a non-numeric name
        // throws FormatException.
        int pet = int.Parse(name);
        for (int i = 0; i < PetsControl.Length; i++)
        {
            if (i == pet)
            {
                // A z of zero is read as "not yet captured", so the placement is recorded only
                // once, from the first pet; a pet really placed at z 0 is captured again on every
                // swap.
                if (DefaultPos.z == 0)
                {
                    DefaultPos = CurrentAnimals.transform.localPosition;
                    DefaultRotate = CurrentAnimals.transform.rotation;
                }
                
                // DestroyImmediate removes the old pet before the next FindObjectOfType-style
                // lookups could see it in the same frame.
                // The UI goes only when AnimalUI has one to put in its place.
                if(CurrentUI && AnimalUI.Length != 0)
                    DestroyImmediate(CurrentUI);
                if(CurrentAnimals)
                    DestroyImmediate(CurrentAnimals);

                CurrentAnimals = Instantiate(PetsControl[i]);
                CurrentAnimals.transform.parent = PetParent;
                CurrentAnimals.transform.localPosition = DefaultPos;
                CurrentAnimals.transform.rotation = DefaultRotate;

                // The living room shows pets at 80% scale, so a pet prefab's own scale is replaced
                // there.
                if (currentScene == sceneType.livingroom)
                {
                    CurrentAnimals.transform.localScale = Vector3.one * 0.8f;
                }

                // The UI comes after the pet is placed: its parts look the pet up as they wake.
                // AnimalUI may be left empty; when filled it must be at least as long as
                // PetsControl, since it is indexed by the same i.
                if (AnimalUI.Length != 0)
                {
                    CurrentUI = Instantiate(AnimalUI[i]);
                }
            }
        }

        SelectPanel.SetActive(false);
    }
}

using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class LevelSeletion : MonoBehaviour
{
    public GameObject playerChoosePanel;
    public GameObject panel;                   //Panel to get childs
    public List<Sprite> unlockedSprite;        //Get Different sprites of unlocked
    public Sprite LockedSprite;                //Sprite phto of locked
    Color temp;
    private Animator playerChooseAnim;
    private bool check=true;
    // Use this for initialization
    void Start()
    {
        playerChooseAnim= playerChoosePanel.GetComponent<Animator> ();
        for (int i = 0; i < panel.transform.childCount; i++)     //Get children count
        {
            
            // Buttons 0 through MaxLevel get unlocked art. With MaxLevel 2, buttons 0, 1 and 2
            // unlock, so unlockedSprite needs an entry for each.
            if (i > HomeScript.MaxLevel)
            {
                // Assumes the Nth Button found is the Nth child.
                panel.GetComponentsInChildren<Button>()[i].image.sprite = LockedSprite;   //Locked image
            }
            else
                panel.GetComponentsInChildren<Button>()[i].image.sprite = unlockedSprite[i]; //Unlocked Image
        }
        
    }


    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            BackButton();
    }

    public void LevelClick()   //called when button clicked
    {
        // Each button must be named with its level number, or int.Parse throws. After one accepted
        // pick, check stays false, so later clicks do nothing.
        if(check)
            if (int.Parse(EventSystem.current.currentSelectedGameObject.name) <= HomeScript.MaxLevel)  //for locked button
            {
                HomeScript._level = int.Parse(EventSystem.current.currentSelectedGameObject.name);  //Store level on current button name
                playerChoosePanel.SetActive(true);
                playerChooseAnim.SetTrigger("playerChoose");
                Debug.Log(HomeScript._level);
                check = false;

            }
    }

    public void BackButton()   //called when button clicked
    {
        Application.LoadLevel(0);
    }
}

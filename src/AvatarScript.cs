using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Child i of Content is always the button for AvatarSprite[i], so numbToCreate must not exceed the
/// sprite count and Content must hold no other children.
/// </summary>
public class AvatarScript : MonoBehaviour
{
    //This is the button prefab
    public GameObject Prefab;
    public Transform Content;
    public GameObject UserInfoPanel;
    public Button UserInforButton;

    public InputField MaininputField;

    //This is create a list because in my case i get the image from a list
    public List<Sprite> AvatarSprite = new List<Sprite>();

    /// <summary>
    /// These are PlayerPrefs key names, not values.
    /// </summary>
    public static string playerAvatar = "PLAYERAVATAR";
    public static string playerName = "PLAYERNAME";
    /// <summary>
    /// Static, so the choice and name outlive this object and are shared across scenes.
    /// </summary>
    public static Sprite selectedAvatar;
    public static string MyName = "Guest User";

    //This will take the number of avatar that we have so we can instanciate and populate the prefab
    public int numbToCreate;
    /// <summary>
    /// Index of the clicked button, and so of its sprite, read by Save.
    /// </summary>
    public int increment;
    public Color selectedColor;

    private bool done = false;

    // Start is called before the first frame update
    void Start()
    {
        PopulatePrefab();

        // The avatar is saved by sprite name; if no sprite matches, selectedAvatar keeps its
        // earlier value.
        if (PlayerPrefs.HasKey(playerAvatar))
        {
            string _selectedAvatar = PlayerPrefs.GetString(playerAvatar);

            //loop through the avatar list and find if the name match... so we know which avatar is selected
            for (int i = 0; i < numbToCreate; i++)
            {
                if (AvatarSprite[i].name == _selectedAvatar)
                {
                    selectedAvatar = AvatarSprite[i];

                    //Here you loop the child of the Content transform which have all the prefab button instanciated and put the color white if not selected
                    Content.GetChild(i).GetComponent<Button>().image.color = selectedColor;
                } 
                else
                {
                    Content.GetChild(i).GetComponent<Button>().image.color = Color.white;
                }
            }
        } 
        else
        {
            //This is a default avatar if we don't select any
            selectedAvatar = AvatarSprite[0];
            Content.GetChild(0).GetComponent<Button>().image.color = selectedColor;
        }

        if (PlayerPrefs.HasKey(playerName))
        {
            MyName = PlayerPrefs.GetString(playerName);
        } 
        else
        {
            //This is the default name that we have all the time until we change it.
            MyName = "Guest User";
        }
        UserInforButton.GetComponentInChildren<Text>().text = MyName;
        UserInforButton.image.sprite = selectedAvatar;
    }

    // Update is called once per frame
    void Update()
    {
        // Set every frame so the mobile keyboard's own text box stays hidden.
        MaininputField.shouldHideMobileInput = true;
        Debug.Log("Avatar :" + selectedAvatar.name + " / " + increment);
    }


    public void PopulatePrefab()
    {
        //Loop thought the numbToCreate so we know how many clone we have to create.
        for (int i = 0; i < numbToCreate; i++)
        {
            //This is actually instanciate the prefab to the stage
            GameObject ButtonAvatar = Instantiate(Prefab, Content);

            //This is give the name of the prefab button
            ButtonAvatar.name = "" + i;

            // Button i gets sprite i, which keeps child and sprite indices aligned.
            ButtonAvatar.GetComponent<Button>().image.sprite = AvatarSprite[i];

            ButtonAvatar.GetComponent<Button>().onClick.AddListener(delegate { GetInfoOfCurrentButton(); });
        }
    }


    public void GetInfoOfCurrentButton()
    {
        // This counts the buttons before the selected one, e.g. clicking the third button gives 2.
        increment = 0;
        done = false;

        //Here we loop thought all the Content's child that is button
        foreach (Transform obj in Content)
        {
            obj.gameObject.GetComponent<Button>().image.color = Color.white;

            //This actually get the current selected button GameObject name
            if (EventSystem.current.currentSelectedGameObject.gameObject.name == obj.name)
            {
                obj.GetComponent<Button>().image.color = selectedColor;
                done = true;
            }           

            // The match itself is not counted, since done is set before this check.
            if (done == false)
            {
                increment++;
            }
        }
    }

    public void Save()
    {
        // A blank or whitespace-only name is not saved, but the avatar below always is.
        if (MaininputField.text.Trim().Length != 0)
        {
            UserInforButton.GetComponentInChildren<Text>().text = MaininputField.text;
            MyName = UserInforButton.GetComponentInChildren<Text>().text;

            PlayerPrefs.SetString(playerName, MyName);
            PlayerPrefs.Save();
        }

        selectedAvatar = AvatarSprite[increment];
        UserInforButton.image.sprite = selectedAvatar;
        
        PlayerPrefs.SetString(playerAvatar, selectedAvatar.name);
        PlayerPrefs.Save();

        UserInfoPanel.SetActive(false);
    }

    public void Cancel()
    {
        UserInfoPanel.SetActive(false);
    }

    public void GoToUserInfoPage()
    {
        if (PlayerPrefs.HasKey(playerAvatar))
        {
            string _selectedAvatar = PlayerPrefs.GetString(playerAvatar);

            //loop through the avatar list and find if the name match... so we know which avatar is selected
            for (int i = 0; i < numbToCreate; i++)
            {
                if (AvatarSprite[i].name == _selectedAvatar)
                {
                    selectedAvatar = AvatarSprite[i];
                    increment = i;

                    //Here you loop the child of the Content transform which have all the prefab button instanciated and put the color white if not selected
                    Content.GetChild(i).GetComponent<Button>().image.color = selectedColor;
                }
                else
                {
                    Content.GetChild(i).GetComponent<Button>().image.color = Color.white;
                }
            }
        }
        // The field is prefilled with the name now shown on the button.
        MaininputField.text = UserInforButton.GetComponentInChildren<Text>().text;
        UserInfoPanel.SetActive(true);
    }
}

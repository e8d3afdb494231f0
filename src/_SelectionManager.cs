/*
 * Drives the outfit shop, where the player previews and buys jerseys, hair, shoes, skin and
 * shorts. SetDetailsTexture picks a category, saves it as CatIndex in PlayerPrefs and fills ten
 * shop slots with that category's thumbnails. CurrentlyUsedTexture then puts the chosen item on
 * the preview model and shows a Buy button if the item isn't owned. Buy spends 100 TotalCoins,
 * marks the item owned through UnlockPlayer and previews it again. State lives in PlayerPrefs
 * keys: ownership flags B_<category><n>, the SPECIAL_* picks (the win scene reads
 * SPECIAL_HAIRSTYLE), coins, sound and game mode.
 */
using System.Collections;
using UnityEngine;

public class _SelectionManager : MonoBehaviour
{

    /// <summary>
    /// buyIndex is the 1-based item last passed to CurrentlyUsedTexture, and Buy unlocks that item;
    /// the methods read the category back from PlayerPrefs, not from CatIndex.
    /// </summary>
    private int CatIndex, buyIndex;

    /// <summary>
    /// Thumbnail sets, one per category; IdentifyTexture reads the first ten of whichever set
    /// SetDetailsTexture picks, so each set needs at least ten entries.
    /// </summary>
    public Texture2D[] JerseyTexture;
    public Texture2D[] HairTexture;
    public Texture2D[] ShoesTexture;
    public Texture2D[] SkinTexture;
    public Texture2D[] ShortsTexture;

    public GameObject[] CurrentItems;

    public GameObject BuyBtn;
    public GameObject NoCoinsMsg;
    public TextMesh CoinsDisplayText, BuyCoinsText;

    /// <summary>
    /// Preview materials by slot, as the code assigns them: 0 jersey, 1 shoes, 2 shorts, 3 skin.
    /// </summary>
    public Material[] charMat;

    public Material ChJersey;

    public Texture2D[] Jtexture;

    /// <summary>
    /// The Texture_* arrays are indexed by the PlayerTexture pref minus one in OnEnable; the
    /// charTex_* arrays are indexed by item number minus one while previewing.
    /// </summary>
    public Texture[] Texture_TShirt, Texture_HairStyle, Texture_Shoe, Texture_Skin, Texture_Shorts;
    public Texture[] charTex_TShirt, charTex_Shoe, charTex_Skin, charTex_Shorts;

    /// <summary>
    /// Ten hair models; previewing hair item n turns on model n - 1 and hides the others.
    /// </summary>
    public GameObject[] PlayerHairStyle;

    public GUIText test;
    public GameObject CountrySelectMenu, WorldcupVersesMenuObj, VersesMenuObj;
    public GameObject ItemDetailsWheel;
    public GameObject ItemWheel;

    public AudioClip ButtonClickSound;

    /// <summary>
    /// Runs each time the shop opens. It resets both wheels' rotations, hides Buy, dresses the
    /// preview in the base kit and clears every SPECIAL_* pick to 0. A bought item therefore only
    /// counts as worn after it is previewed again during this visit.
    /// </summary>
    void OnEnable()
    {
        AppLovin.ShowAd();

        ItemWheel.transform.rotation = Quaternion.Euler(90, 0, 0);
        ItemDetailsWheel.transform.rotation = Quaternion.Euler(270, 0, 0);
        BuyBtn.SetActive(false);
        BuyCoinsText.text = string.Empty;

        // PlayerTexture is stored 1-based and must be at least 1; for example, 3 picks element 2
        // of each base-kit array.
        int indexer = PlayerPrefs.GetInt("PlayerTexture") - 1;
        charMat[0].mainTexture = Texture_TShirt[indexer];
        charMat[1].mainTexture = Texture_Shoe[indexer];
        charMat[2].mainTexture = Texture_Shorts[indexer];
        charMat[3].mainTexture = Texture_Skin[indexer];

        // Set default specials
        PlayerPrefs.SetInt("SPECIAL_TSHIRT", 0);
        PlayerPrefs.SetInt("SPECIAL_HAIRSTYLE", 0);
        PlayerPrefs.SetInt("SPECIAL_SHOE", 0);
        PlayerPrefs.SetInt("SPECIAL_SKIN", 0);
        PlayerPrefs.SetInt("SPECIAL_SHORTS", 0);
        CoinsDisplayText.text = string.Empty + PlayerPrefs.GetInt("TotalCoins");
    }
    /// <summary>
    /// Sets the ownership flag for item PlayerNum in the category stored as CatIndex; for example,
    /// category 3 and item 4 write B_SHOES4 = 1. Categories 1–5 and 6–10 share keys, so an item
    /// bought under either counts as owned under both. Any other category writes nothing.
    /// </summary>
    void UnlockPlayer(int PlayerNum)
    {
        switch (PlayerPrefs.GetInt("CatIndex"))
        {
            case 1:
            case 6:
                PlayerPrefs.SetInt("B_JERSEY" + PlayerNum, 1);
                break;

            case 2:
            case 7:
                PlayerPrefs.SetInt("B_HAIR" + PlayerNum, 1);
                break;

            case 3:
            case 8:
                PlayerPrefs.SetInt("B_SHOES" + PlayerNum, 1);
                break;

            case 4:
            case 9:
                PlayerPrefs.SetInt("B_SKIN" + PlayerNum, 1);
                break;

            case 5:
            case 10:
                PlayerPrefs.SetInt("B_SHORTS" + PlayerNum, 1);
                break;
        }
    }

    IEnumerator DisableMsgBox(float timer)
    {
        yield return new WaitForSeconds(timer);
        NoCoinsMsg.SetActive(false);
    }

    /// <summary>
    /// Each click casts a ray from the mouse position against all layers and checks the hit tag
    /// against each button tag in turn.
    /// </summary>
    void Update()
    {
        RaycastHit hit;
        Ray ScreenTouch = Camera.main.ScreenPointToRay(Input.mousePosition);

        if (Input.GetMouseButtonDown(0) && Physics.Raycast(ScreenTouch, out hit))
        {
            if (hit.collider.gameObject.tag == "CloseBtn")
            {
                if (PlayerPrefs.GetInt("mySound") > 0) { GetComponent<AudioSource>().PlayOneShot(ButtonClickSound); }
                NoCoinsMsg.SetActive(false);
            }

            if (hit.collider.gameObject.tag == "BuyButton")
            {
                if (PlayerPrefs.GetInt("mySound") > 0) { GetComponent<AudioSource>().PlayOneShot(ButtonClickSound); }

                int TotalCoinsCount = PlayerPrefs.GetInt("TotalCoins");
                print(TotalCoinsCount);

                // The price is a flat 100 coins; with 250 coins, buying leaves 150. UnlockPlayer
                // runs first because CurrentlyUsedTexture reads the B_* flag, so the now-owned
                // item hides Buy and becomes the SPECIAL_* pick.
                if (TotalCoinsCount >= 100)
                {
                    UnlockPlayer(buyIndex);
                    PlayerPrefs.SetInt("TotalCoins", TotalCoinsCount - 100);
                    CoinsDisplayText.text = string.Empty + PlayerPrefs.GetInt("TotalCoins");
                    CurrentlyUsedTexture(buyIndex);
                }
                else { NoCoinsMsg.SetActive(true); }
            }

            if (hit.collider.gameObject.tag == "ProfileBackButton")
            {
                if (PlayerPrefs.GetInt("mySound") > 0) { GetComponent<AudioSource>().PlayOneShot(ButtonClickSound); }

                gameObject.SetActive(false);
                CountrySelectMenu.SetActive(true);
                NoCoinsMsg.SetActive(false);
                AppLovin.ShowAd();
            }

            if (hit.collider.gameObject.tag == "NextBtn")
            {
                if (PlayerPrefs.GetInt("mySound") > 0) { GetComponent<AudioSource>().PlayOneShot(ButtonClickSound); }

                gameObject.SetActive(false);

                // A GameMode above 1 opens the World Cup opponent menu; 1 or less opens the
                // regular one.
                if (PlayerPrefs.GetInt("GameMode") > 1)
                {
                    WorldcupVersesMenuObj.SetActive(true);
                }
                else { VersesMenuObj.SetActive(true); }

                NoCoinsMsg.SetActive(false);
                AppLovin.ShowAd();
            }
            if (hit.collider.gameObject.tag == "playnow")
            {
                NoCoinsMsg.SetActive(false);

                AppLovin.ShowAd();
                Application.LoadLevel("ChallengeMode");
            }
        }
    }

    /// <summary>
    /// Selects a category from 1 to 10 and saves it as CatIndex, which UnlockPlayer and
    /// CurrentlyUsedTexture read back. 1 and 6 are jerseys, 2 and 7 hair, 3 and 8 shoes, 4 and 9
    /// skin, 5 and 10 shorts; any other value is saved but leaves the slots unchanged.
    /// </summary>
    public void SetDetailsTexture(int index)
    {
        CatIndex = index;
        PlayerPrefs.SetInt("CatIndex", index);
        switch (index)
        {
            case 1: case 6:
                IdentifyTexture(10, JerseyTexture);
                break;

            case 2: case 7:
                IdentifyTexture(10, HairTexture);
                break;

            case 3: case 8:
                IdentifyTexture(10, ShoesTexture);
                break;

            case 4: case 9:
                IdentifyTexture(10, SkinTexture);
                break;
            case 5: case 10:
                IdentifyTexture(10, ShortsTexture);
                break;
        }
    }

    /// <summary>
    /// Copies the first Index textures into the matching CurrentItems slots; every call here passes
    /// 10.
    /// </summary>
    void IdentifyTexture(int Index, Texture2D[] PassTexture)
    {
        for (int _i = 0; _i < Index; _i++)
        {
            CurrentItems[_i].GetComponent<Renderer>().material.mainTexture = PassTexture[_i];
        }
    }

    /// <summary>
    /// Previews 1-based item index in the stored category and records it as buyIndex. Owned items,
    /// whose B_* flag is nonzero, hide Buy and become the SPECIAL_* pick. Unowned items still show
    /// on the model, but they get Buy and a price of 100 and reset the pick to 0. For example,
    /// shoes item 2 sets charMat[1] to charTex_Shoe[1] and reads B_SHOES2.
    /// </summary>
    public void CurrentlyUsedTexture(int index)
    {
        buyIndex = index;
        switch (PlayerPrefs.GetInt("CatIndex"))
        {
            case 1: case 6:
                int jerseyBought = PlayerPrefs.GetInt("B_JERSEY" + index);
                charMat[0].mainTexture = charTex_TShirt[index - 1];

                if (jerseyBought != 0)
                {
                    BuyBtn.SetActive(false);
                    BuyCoinsText.text = string.Empty;
                    PlayerPrefs.SetInt("SPECIAL_TSHIRT", index);
                }
                else
                {
                    BuyBtn.SetActive(true);
                    BuyCoinsText.text = "100";
                    PlayerPrefs.SetInt("SPECIAL_TSHIRT", 0);
                }
                break;

            case 2:
            case 7:
                int hairBought = PlayerPrefs.GetInt("B_HAIR" + index);

                // Leaves exactly one hair model visible; for index 4, model 3 is turned on and the
                // other nine are hidden.
                for (int _i = 0; _i < 10; _i++)
                {
                    if (_i == (index - 1)) { PlayerHairStyle[index - 1].SetActive(true); }
                    else { PlayerHairStyle[_i].SetActive(false); }
                }

                if (hairBought != 0)
                {
                    BuyBtn.SetActive(false);
                    BuyCoinsText.text = string.Empty;
                    PlayerPrefs.SetInt("SPECIAL_HAIRSTYLE", index);
                }
                else
                {
                    BuyBtn.SetActive(true);
                    BuyCoinsText.text = "100";
                    PlayerPrefs.SetInt("SPECIAL_HAIRSTYLE", 0);
                }
                break;

            case 3:
            case 8:
                int shoesBought = PlayerPrefs.GetInt("B_SHOES" + index);
                charMat[1].mainTexture = charTex_Shoe[index - 1];

                if (shoesBought != 0)
                {
                    BuyBtn.SetActive(false);
                    BuyCoinsText.text = string.Empty;
                    PlayerPrefs.SetInt("SPECIAL_SHOE", index);
                }
                else
                {
                    BuyBtn.SetActive(true);
                    BuyCoinsText.text = "100";
                    PlayerPrefs.SetInt("SPECIAL_SHOE", 0);
                }
                break;

            case 4:
            case 9:
                int skinBought = PlayerPrefs.GetInt("B_SKIN" + index);
                charMat[3].mainTexture = charTex_Skin[index - 1];

                if (skinBought != 0)
                {
                    BuyBtn.SetActive(false);
                    BuyCoinsText.text = string.Empty;
                    PlayerPrefs.SetInt("SPECIAL_SKIN", index);
                }
                else
                {
                    BuyBtn.SetActive(true);
                    BuyCoinsText.text = "100";
                    PlayerPrefs.SetInt("SPECIAL_SKIN", 0);
                }
                break;

            case 5:
            case 10:
                int shortsBought = PlayerPrefs.GetInt("B_SHORTS" + index);
                charMat[2].mainTexture = charTex_Shorts[index - 1];

                if (shortsBought != 0)
                {
                    BuyBtn.SetActive(false);
                    BuyCoinsText.text = string.Empty;
                    PlayerPrefs.SetInt("SPECIAL_SHORTS", index);
                }
                else
                {
                    BuyBtn.SetActive(true);
                    BuyCoinsText.text = "100";
                    PlayerPrefs.SetInt("SPECIAL_SHORTS", 0);
                }
                break;
        }
    }
}

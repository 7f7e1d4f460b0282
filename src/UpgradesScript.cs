/*
 * Runs the upgrade shop screen, where saved money buys four upgrade tracks for the car chosen
 * earlier: high speed, acceleration, handling and boost duration. Awake reads the chosen car, the
 * money and that car's four upgrade levels from PlayerPrefs, shows only that car and derives each
 * price from its level. OnGUI draws the whole screen on every GUI event, scaled to the current
 * screen size, and handles the four buy buttons and the back button. A successful purchase saves
 * the new level, then calls CalculateMoneyNow, which charges the price, saves the money and
 * rebuilds the digit array OnGUI draws. The price is recomputed only after that charge.
 */
using UnityEngine;
using System;

[Serializable]
public class UpgradesScript : MonoBehaviour {
    //Drows GUI elements
    private float sw, sh;
    /// <summary>
    /// Its pixelInset is stretched to the full screen in both Awake and OnGUI, so the background
    /// keeps up with resolution changes.
    /// </summary>
    public GUITexture GUITextureBackgroundImage;
    public Texture TextureHeaderSingleRaceImage;

    //GUIStyles buttons 
    public GUIStyle StyleButtonBack;
    public GUIStyle StyleButtonBuy;
    public GUIStyle StyleButtonUpgradeCar;
    public Texture TextureInfo;
    public Texture TextureMoney;

    //Sounds audio
    public AudioSource ClickSoundAudioSource;
    public AudioSource BuySoundAudioSource;

    //Every screen has loading screen 
    private bool LoadingScreenOn;
    public Texture LoadingScreen;

    //One of many cars is chosen so upgrades match car choice
    public GameObject[] ArrayOfCars;
    /// <summary>
    /// Read from "ChosenCar" in Awake, it picks the object in ArrayOfCars and prefixes the upgrade
    /// keys ("Car" + index + "...Upgrade"), so each car keeps its own levels.
    /// </summary>
    public int ChosenCarIndex;

    //Characters array
    public Texture[] TexturesNumbers;

    //Amount od money available, number for didplay on screen
    public int NumberOfDigitsInMoneyNow;
    /// <summary>
    /// Each entry is a digit from 0 to 9 used to index TexturesNumbers, most significant first; for
    /// example 12500 is stored as [1,2,5,0,0].
    /// </summary>
    public int[] ArrayOfDigitsInMoneyNow;
    /// <summary>
    /// In-memory balance; CalculateMoneyNow writes it back to the "Money" key after every purchase.
    /// </summary>
    public int Money;

    //Car upgrades parameters
    public Texture[] TexturesAcceleration;
    public Texture[] TexturesBoostDuration;
    public Texture[] TexturesHandling;
    /// <summary>
    /// Indexed directly by an upgrade level, so each array needs an entry for every level from 0 to
    /// 4.
    /// </summary>
    public Texture[] TexturesHighSpeed;
    //Current upgrads are loaded from memory
    public int AccelerationCurrentUpgradeInt ;
    public int BoostDurationCurrentUpgradeInt;
    public int HandlingCurrentUpgradeInt;
    /// <summary>
    /// Purchases raise a level only while it is below 4, so it stays in 0..4 as long as the stored
    /// value started there.
    /// </summary>
    public int HighSpeedCurrentUpgradeInt;
    //Each upgrade has different price and adequate to its increment. Also effects chosen car
    public int AccelerationUpgradeCurrentPrice ;
    public int BoostDurationUpgradeCurrentPrice;
    public int HandlingUpgradeCurrentPrice;
    /// <summary>
    /// Always level * 2000 + 2000, so level 0 costs 2000 and level 3 costs 8000.
    /// </summary>
    public int HighSpeedUpgradeCurrentPrice;

    //Helpfull massages 
    public Texture[] ArrayOfInfoTextures;
    /// <summary>
    /// Index into ArrayOfInfoTextures. Buy presses set 1 when the track is already at level 4 and 2
    /// when money is short. The value stays until another press changes it, so the latest message
    /// remains on screen.
    /// </summary>
    public int InfoTextureIndex;




	private void OnGUI () {
        sw = Screen.width ;
        sh = Screen.height ;

        int x;
        // pixelInset returns a Rect struct by value, so the copy is edited and then assigned back;
        // editing it in place would have no effect.
        Rect backgroundInset = GUITextureBackgroundImage.pixelInset;
        backgroundInset.width = sw ;
        backgroundInset.height = sh ;
        GUITextureBackgroundImage.pixelInset = backgroundInset;

        //drow headers on the background image
        GUI.DrawTexture(new Rect(sw * 0.325f, sh * 0, sw * 0.36f, sh * 0.17f), TextureHeaderSingleRaceImage);
        GUI.DrawTexture(new Rect(sw * 0.7f, sh * 0.11f, sw * 0.32f, sh * 0.07f), TextureMoney);
        //procedural drow of a number in a fixed spacing (font characters have same width as cisibility it is ok)
        for (x = 0; x < NumberOfDigitsInMoneyNow; x++) {
            // Each digit starts 0.014 of the width after the previous one and is 0.03 wide. The
            // third digit (x = 2) starts at 0.828 * sw.
            GUI.DrawTexture(new Rect(sw * (0.8f + x * 0.014f), sh * 0.115f, sw * 0.03f, sh * 0.06f), TexturesNumbers[ArrayOfDigitsInMoneyNow[x]]);
        }

        //display information about the state of the shop - info can be overriten, and displayed with latest value
        GUI.DrawTexture(
            new Rect(sw * 0.50f, sh * 0.6f, sw * 0.7f, sh * 0.07f),
            ArrayOfInfoTextures[InfoTextureIndex]);


        // Shared layout in screen fractions. The rows start at heights 0.18, 0.34, 0.50 and 0.66,
        // which are 0.16 apart, equal to ImageHeigth, so the images stack without gaps.
        float LeftBorder = 0.05f; 
        float ImageWidth = 0.26f;
        float ImageHeigth = 0.16f;
        //BuyButton position
        float ButtonPosition = 0.32f;

        //drow upgrades and buttons

        //1
        GUI.DrawTexture(new Rect(sw  * LeftBorder , sh * 0.18f, sw * ImageWidth, sh * ImageHeigth),
            //This code adjusts texture and value of the upgdade shows only level on which we are status
            TexturesHighSpeed[HighSpeedCurrentUpgradeInt]);

        // There are three outcomes. If the player can afford it and the level is below 4, the
        // upgrade is bought. If the level is 4, message 1 shows whatever the money. Otherwise
        // money is short and message 2 shows.
        if (GUI.Button(new Rect(sw *  ButtonPosition, sh * 0.20f, sw * 0.12f, sh * 0.12f), "", StyleButtonBuy)) {
            //upgrade bought if you have the cash and have enough space
            if (Money >= HighSpeedUpgradeCurrentPrice && HighSpeedCurrentUpgradeInt < 4) {
                //sound effect
                if (PlayerPrefs.GetInt("SFX", 1) != 0 && !BuySoundAudioSource.isPlaying) {
                    BuySoundAudioSource.Play();
                }

                // The saved value is written as level + 1 before the field is incremented, so
                // PlayerPrefs and the field end up equal.
                PlayerPrefs.SetInt("Car" + ChosenCarIndex.ToString() + "HighSpeedUpgrade", HighSpeedCurrentUpgradeInt + 1);
                //increment to the next level
                HighSpeedCurrentUpgradeInt++;
                //bought upgrade so the given amount is taken from your account
                CalculateMoneyNow(HighSpeedUpgradeCurrentPrice);
                // The price is recomputed only after CalculateMoneyNow has charged the old one.
                // Going from level 1 to 2 charges 4000, and then the price becomes 6000. Reversing
                // these steps would charge the higher price.
                HighSpeedUpgradeCurrentPrice = HighSpeedCurrentUpgradeInt * 2000 + 2000;
            }
            else if (HighSpeedCurrentUpgradeInt == 4) {
                // Sound plays only when the "SFX" setting is nonzero (missing counts as 1) and the
                // clip is not already playing, so rapid clicks don't restart it.
                if (PlayerPrefs.GetInt("SFX", 1) != 0 && !ClickSoundAudioSource.isPlaying) { ClickSoundAudioSource.Play(); }
                InfoTextureIndex = 1;

            }
            else if (Money < HighSpeedUpgradeCurrentPrice) {
                if (PlayerPrefs.GetInt("SFX", 1) != 0 && !ClickSoundAudioSource.isPlaying) { ClickSoundAudioSource.Play(); }
                InfoTextureIndex = 2;
            }
        }


        //2
        GUI.DrawTexture(new Rect(sw  * LeftBorder , sh * 0.34f, sw * ImageWidth, sh * ImageHeigth),
                   TexturesAcceleration[AccelerationCurrentUpgradeInt]);
        // Acceleration row, with the same buy, maxed and too-poor branches as the high speed row.
        if (GUI.Button(new Rect(sw  * ButtonPosition, sh * 0.36f, sw * 0.12f, sh * 0.12f), "", StyleButtonBuy)) {
            if (Money >= AccelerationUpgradeCurrentPrice && AccelerationCurrentUpgradeInt < 4) {
                if (PlayerPrefs.GetInt("SFX", 1) != 0 && !BuySoundAudioSource.isPlaying) { BuySoundAudioSource.Play(); }
                PlayerPrefs.SetInt("Car" + ChosenCarIndex.ToString() + "AccelerationUpgrade", AccelerationCurrentUpgradeInt + 1);
                AccelerationCurrentUpgradeInt++;
                CalculateMoneyNow(AccelerationUpgradeCurrentPrice);
                AccelerationUpgradeCurrentPrice = AccelerationCurrentUpgradeInt * 2000 + 2000;
            }
            else if (AccelerationCurrentUpgradeInt == 4) {
                if (PlayerPrefs.GetInt("SFX", 1) != 0 && !ClickSoundAudioSource.isPlaying) { ClickSoundAudioSource.Play(); }
                InfoTextureIndex = 1;

            }
            else if (Money < AccelerationUpgradeCurrentPrice) {
                if (PlayerPrefs.GetInt("SFX", 1) != 0 && !ClickSoundAudioSource.isPlaying) { ClickSoundAudioSource.Play(); }
                InfoTextureIndex = 2;
            }
        }


        //3
        GUI.DrawTexture(new Rect(sw  *LeftBorder, sh * 0.50f, sw * ImageWidth, sh * ImageHeigth),
                   TexturesHandling[HandlingCurrentUpgradeInt]);
        // Handling row, with the same rules and pricing as the rows above.
        if (GUI.Button(new Rect(sw  * ButtonPosition, sh * 0.52f, sw * 0.12f, sh * 0.12f), "", StyleButtonBuy)) {
            if (Money >= HandlingUpgradeCurrentPrice && HandlingCurrentUpgradeInt < 4) {
                if (PlayerPrefs.GetInt("SFX", 1) != 0 && !BuySoundAudioSource.isPlaying) { BuySoundAudioSource.Play(); }
                PlayerPrefs.SetInt("Car" + ChosenCarIndex.ToString() + "HandlingUpgrade", HandlingCurrentUpgradeInt + 1);
                HandlingCurrentUpgradeInt++;
                CalculateMoneyNow(HandlingUpgradeCurrentPrice);
                HandlingUpgradeCurrentPrice = HandlingCurrentUpgradeInt * 2000 + 2000;
            }
            else if (HandlingCurrentUpgradeInt == 4) {
                if (PlayerPrefs.GetInt("SFX", 1) != 0 && !ClickSoundAudioSource.isPlaying) { ClickSoundAudioSource.Play(); }
                InfoTextureIndex = 1;

            }
            else if (Money < HandlingUpgradeCurrentPrice) {
                if (PlayerPrefs.GetInt("SFX", 1) != 0 && !ClickSoundAudioSource.isPlaying) { ClickSoundAudioSource.Play(); }
                InfoTextureIndex = 2;
            }
        }


        //4
        GUI.DrawTexture(new Rect(sw  * LeftBorder, sh * 0.66f, sw * ImageWidth, sh * ImageHeigth),
                   TexturesBoostDuration[BoostDurationCurrentUpgradeInt]);
        // Boost duration row, with the same rules and pricing as the rows above.
        if (GUI.Button(new Rect(sw  * ButtonPosition, sh * 0.68f, sw * 0.12f, sh * 0.12f), "", StyleButtonBuy)) {
            if (Money >= BoostDurationUpgradeCurrentPrice && BoostDurationCurrentUpgradeInt < 4) {
                if (PlayerPrefs.GetInt("SFX", 1) != 0 && !BuySoundAudioSource.isPlaying) { BuySoundAudioSource.Play(); }
                PlayerPrefs.SetInt("Car" + ChosenCarIndex.ToString() + "BoostDurationUpgrade", BoostDurationCurrentUpgradeInt + 1);
                BoostDurationCurrentUpgradeInt++;
                CalculateMoneyNow(BoostDurationUpgradeCurrentPrice);
                BoostDurationUpgradeCurrentPrice = BoostDurationCurrentUpgradeInt * 2000 + 2000;
            }
            else if (BoostDurationCurrentUpgradeInt == 4) {
                if (PlayerPrefs.GetInt("SFX", 1) != 0 && !ClickSoundAudioSource.isPlaying) { ClickSoundAudioSource.Play(); }
                InfoTextureIndex = 1;

            }
            else if (Money < BoostDurationUpgradeCurrentPrice) {
                if (PlayerPrefs.GetInt("SFX", 1) != 0 && !ClickSoundAudioSource.isPlaying) { ClickSoundAudioSource.Play(); }
                InfoTextureIndex = 2;
            }

        }



        // The back button returns to the screen matching the stored race type.
        if (GUI.Button(new Rect(sw * 0.7f, sh * 0.66f, sw *ImageWidth, sh * ImageHeigth), "",StyleButtonBack)) {
            //Back button logic
            if (PlayerPrefs.GetInt("SFX", 1)!=0 && !ClickSoundAudioSource.isPlaying) { ClickSoundAudioSource.Play(); }
            // The flag is set before either scene load, so the loading image shows on this GUI
            // pass. It is also set when RaceType matches neither value and nothing loads.
            LoadingScreenOn = true;
            // A missing "RaceType" key counts as "SingleRace".
            if (PlayerPrefs.GetString("RaceType", "SingleRace" ) == "SingleRace") { Application.LoadLevel("SingleRace"); }
            else if (PlayerPrefs.GetString("RaceType", "SingleRace") == "Career") { Application.LoadLevel("Career"); }
        }


        if (LoadingScreenOn) {

            // A lower GUI.depth draws this MonoBehaviour's GUI above ones with higher depth.
            GUI.depth = -10;
            // Centred at the texture's own pixel size, not scaled by sw/sh like the rest of the
            // screen.
            GUI.Box(new Rect((Screen.width - LoadingScreen.width) / 2, (Screen.height - LoadingScreen.height) / 2,
                LoadingScreen.width, LoadingScreen.height), LoadingScreen);
        }
        //removing loading screen
        if (!Application.isLoadingLevel) {
            // The flag is cleared on any GUI pass where no level is loading.
            LoadingScreenOn = false;
        }

	}

    void Awake() {
        sw = Screen.width ;
        sh = Screen.height ;
        Rect backgroundInset = GUITextureBackgroundImage.pixelInset;
        backgroundInset.width = sw ;
        backgroundInset.height = sh ;
        GUITextureBackgroundImage.pixelInset = backgroundInset;

        int MoneyToDisplay = 0;
        int x;
        //Current car is chosen
        ChosenCarIndex = PlayerPrefs.GetInt("ChosenCar", 0);
        //Only current car is awailable in the scene
        ArrayOfCars[ChosenCarIndex].SetActive(true);
        //Invoke custom proceedure of dividing every digit for later drawing

        MoneyToDisplay = PlayerPrefs.GetInt("Money", 0);
        // Money gets the value before the digit loop below divides MoneyToDisplay down to zero.
        Money = MoneyToDisplay;

        
        // The digit count is the length of the decimal string, so a balance of 0 still gives one
        // digit.
        NumberOfDigitsInMoneyNow = MoneyToDisplay.ToString().Length;
        ArrayOfDigitsInMoneyNow = new int[NumberOfDigitsInMoneyNow];
        // Fills the array from the end by taking the remainder mod 10. For 305, the entries [2],
        // [1] and [0] become 5, 0 and 3.
        for (x = NumberOfDigitsInMoneyNow - 1; x >= 0; x--) {
            ArrayOfDigitsInMoneyNow[x] = MoneyToDisplay % 10;
            MoneyToDisplay /= 10;
        }
        //Loading upgrade values
        AccelerationCurrentUpgradeInt = PlayerPrefs.GetInt("Car" + ChosenCarIndex.ToString() + "AccelerationUpgrade", 0);
        BoostDurationCurrentUpgradeInt = PlayerPrefs.GetInt("Car" + ChosenCarIndex.ToString() + "BoostDurationUpgrade", 0);
        HandlingCurrentUpgradeInt = PlayerPrefs.GetInt("Car" + ChosenCarIndex.ToString() + "HandlingUpgrade", 0);
        // A missing key gives level 0, so a car never upgraded starts at the lowest level.
        HighSpeedCurrentUpgradeInt = PlayerPrefs.GetInt("Car" + ChosenCarIndex.ToString() + "HighSpeedUpgrade", 0);


        //After initialize, each item has price constituted by level 0, 1, 2, 3, 4
        AccelerationUpgradeCurrentPrice = AccelerationCurrentUpgradeInt * 2000 + 2000;
        // The same formula is used after each purchase, so the price always matches the current
        // level.
        BoostDurationUpgradeCurrentPrice = BoostDurationCurrentUpgradeInt * 2000 + 2000;
        HandlingUpgradeCurrentPrice = HandlingCurrentUpgradeInt* 2000 + 2000;
        HighSpeedUpgradeCurrentPrice = HighSpeedCurrentUpgradeInt * 2000 + 2000;


    }
    /// <summary>
    /// Subtracts moneyToReduce from Money, saves it and rebuilds the digit array. The buy branches
    /// call it only after checking Money &gt;= price, so from there the balance never goes
    /// negative.
    /// </summary>
    public virtual void CalculateMoneyNow(int moneyToReduce) {
        //manipulations with amount of money, after upgrade
        int MoneyToDisplay = Money;
        int y;
        
        MoneyToDisplay -= moneyToReduce;
        Money = MoneyToDisplay;
        // Saved at once, so the balance under the "Money" key already reflects this purchase.
        PlayerPrefs.SetInt("Money", Money);

        
        // The array is reallocated because the digit count can shrink. For example, 10000 - 2000 =
        // 8000 drops from five digits to four.
        NumberOfDigitsInMoneyNow = MoneyToDisplay.ToString().Length;
        ArrayOfDigitsInMoneyNow = new int[NumberOfDigitsInMoneyNow];
        for (y = NumberOfDigitsInMoneyNow - 1; y >= 0; y--) {
            // Same right-to-left split as in Awake, least significant digit stored last.
            ArrayOfDigitsInMoneyNow[y] = MoneyToDisplay % 10;
            MoneyToDisplay /= 10;
        }
    }
}

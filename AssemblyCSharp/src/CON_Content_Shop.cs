/*
 * Runs a shop screen that lists items from the data store, shows details of the picked item, and
 * lets the player buy it with lotus petals or use a bought item once. Awake builds a fixed pool of
 * row objects and fills one row per item, LoadData reads the petal count and background, and Start
 * fills the detail panel for Common.currentShopIndex and applies the stored sound setting.
 * EasyTouch handlers pick rows on touch start and route button taps on touch up into a
 * scale-in/scale-out tween. The tween ends in ZoomDone, which acts on the button code kept in
 * idButton. Selection, dialog state and stats are shared with other screens through static fields
 * on Common and Const, and changes are written back through Common.ds.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
using System.Linq;

public class CON_Content_Shop : MonoBehaviour
{
    /// <summary>
    /// Text meshes for the detail panel, the petal counter, and the buy and use popups; the popup
    /// texts are switched on and off by ZoomDone and Update.
    /// </summary>
    public TextMesh textHint, textDescription, textFunction, textMoney, textSoLuongHoaHienCo, textName, textBuy, textPlus, textPrice,textUse;
    /// <summary>
    /// Buttons and popup parts; each button that can be tapped is matched by reference in
    /// On_TouchUp and again in ZoomOutButton.
    /// </summary>
    public GameObject buttonBuy, buttonBack, flower, buttonYes, buttonNo, buttonOK, blackBG, BG3, itemContent,buttonUse,popUpUse,buttonUseYes,buttonUseNo,buttonUseOk;
    /// <summary>
    /// Item rows read from the data store; the code indexes it by Common.currentShopIndex and by
    /// item Id minus one, so Id 1 is expected at index 0.
    /// </summary>
    private List<Item> listItem;
    /// <summary>
    /// Number of row objects made in Awake; the list needs at most this many items, since row i is
    /// indexed for each item i.
    /// </summary>
    private int limitContent = 30;
    /// <summary>
    /// Local y of the next row; each new row is placed 1.13 lower, so rows sit at -0.22, -1.35,
    /// -2.48 and so on.
    /// </summary>
    private float toaDoYitemContent = -0.22f;
    /// <summary>
    /// Static so it is shared across instances; Awake replaces it with a fresh list each time the
    /// screen loads.
    /// </summary>
    public static List<Transform> listPositionContent;
    private tk2dSprite tkBtnBuy, tkBackground, tkBtnUse;
    /// <summary>
    /// Code of the button whose tween is running, 1 to 9; it is a single field, so a later tap
    /// before the tween ends overwrites it.
    /// </summary>
    private int idButton;
    private BoxCollider2D boxBtnBuy;
    /// <summary>
    /// Turned off when a popup button is tapped and back on in ZoomDone, so repeated taps cannot
    /// start a second action while the tween runs.
    /// </summary>
    public bool canTouch;
    private int dataSound;
    /// <summary>
    /// Cached copies of stored petals and energy, refreshed at the start of ZoomDone before any
    /// purchase arithmetic.
    /// </summary>
    private int soHoaHienCo, energy;
    /// <summary>
    /// Cached stored speed, heal and invulnerability time, used as the base values when ZoomDone
    /// writes a changed stat back.
    /// </summary>
    private float speed,heal,batTu;
    private Transform transFromTextBuy;
    /// <summary>
    /// Stage list read in LoadData, used only to choose the background for the current stage.
    /// </summary>
    private IEnumerable<Stage> stage;
    void Awake()
    {
        // Configuration
        canTouch = true;

        // A new list is built here, so rows made by an earlier load of this screen are not reused.
        listPositionContent = new List<Transform>();

        for (int i = 0; i < limitContent; i++)
        {
            // Each clone is parented to this object and placed on a fixed x, so the rows form one
            // column under the shop.
            GameObject po = Instantiate(itemContent);
            po.transform.parent = transform;
            po.transform.localPosition = new Vector3(-3.10f, toaDoYitemContent, 0);
            listPositionContent.Add(po.transform);
            // Stepping the y down after placing keeps the first row at the starting value.
            toaDoYitemContent -= 1.13f;
        }

        // The list must be loaded before the loop below, and the loop must not go past
        // limitContent items or listPositionContent[i] fails.
        listItem = Common.ds.ThongTinSanVat().ToList();

        for (int i = 0; i < listItem.Count; i++)
        {
            // Pairs row i with the item at index Id-1; when Ids run 1, 2, 3 in list order, row i
            // shows item i.
            CustomizeListObject(listPositionContent[i], listItem[i].Id-1);
        }

        // Component references are cached here, so Start and the touch handlers can use them
        // without looking them up again.
        boxBtnBuy           = buttonBuy.GetComponent<BoxCollider2D>();
        tkBtnBuy            = buttonBuy.GetComponent<tk2dSprite>();
        tkBackground        = BG3.GetComponent<tk2dSprite>();
        tkBtnUse            = buttonUse.GetComponent<tk2dSprite>();
        blackBG.SetActive(false);
        popUpUse.SetActive(false);
        transFromTextBuy    = textBuy.transform;
        

        // LoadData runs after the rows and component caches exist, since it sets the petal text
        // and the background sprite.
        LoadData();
    }
    void Start()
    {
        // Text is reset to its default height, since other branches move it for longer messages.
        transFromTextBuy.localPosition = new Vector3(0f,0.45f,0f);
        // Locked items show their Hint in place of the description and a masked name; unlocked
        // items show the real name and description.
        if (listItem[Common.currentShopIndex].IsLocked == 0)
        {
            // The Id is padded to two digits, so 7 becomes "07" and 12 stays "12", then five
            // spaces separate it from the name.
            textName.text = (listItem[Common.currentShopIndex].Id.ToString().Length == 1 ? "0" + listItem[Common.currentShopIndex].Id.ToString() : listItem[Common.currentShopIndex].Id.ToString()) + "     " + listItem[Common.currentShopIndex].NameJP;
            textName.fontSize = 22;
            textDescription.text = listItem[Common.currentShopIndex].Description;
        }
        else if (listItem[Common.currentShopIndex].IsLocked == 1)
        {
            textName.text = (listItem[Common.currentShopIndex].Id.ToString().Length == 1 ? "0" + listItem[Common.currentShopIndex].Id.ToString() : listItem[Common.currentShopIndex].Id.ToString()) + "     ? ? ? ? ? ? ? ? ? ? ? ? ";
            textDescription.text = listItem[Common.currentShopIndex].Hint;
        }


        // Unbought items show the price and an effect line; the buy button is active only when the
        // item is also unlocked.
        if (listItem[Common.currentShopIndex].IsBought == 0)
        {
            if (listItem[Common.currentShopIndex].IsLocked == 0)
            {
                // Sprite 6 with its collider on is the usable buy button; sprite 11 with the
                // collider off shows it cannot be tapped.
                tkBtnBuy.SetSprite(6);
                boxBtnBuy.enabled = true;
            }
            else if (listItem[Common.currentShopIndex].IsLocked == 1)
            {
                tkBtnBuy.SetSprite(11);
                boxBtnBuy.enabled = false;
            }

            flower.SetActive(true);
            textMoney.gameObject.SetActive(true);
            textMoney.text = "x " + listItem[Common.currentShopIndex].Price;
            textPrice.gameObject.SetActive(true);
            textPrice.text = "Price: ";
            // EffectType selects the effect line: 0 energy, 1 recovery time, 2 speed, 3
            // invulnerable time; other values leave the text as it was.
            if (listItem[Common.currentShopIndex].EffectType == 0)
            {
                textFunction.text = "ENERGY + " + listItem[Common.currentShopIndex].Energy;
            }
            else if (listItem[Common.currentShopIndex].EffectType == 1)
            {
                // Items 29 and 27 are shown as a 1 second recovery bonus, other type-1 items as
                // 0.5 seconds.
                if (listItem[Common.currentShopIndex].Id == 29 || listItem[Common.currentShopIndex].Id == 27)
                {
                    textFunction.text = "RECOVERY TIME + 1 SEC";
                }
                else
                {
                    textFunction.text = "RECOVERY TIME + 0.5 SEC";
                }

            }
            else if (listItem[Common.currentShopIndex].EffectType == 2)
            {
                if (listItem[Common.currentShopIndex].Id == 30)
                {
                    textFunction.text = "SPEED + 10%";
                }
                else
                {
                    textFunction.text = "SPEED + 10%";
                }
                
            }
            else if (listItem[Common.currentShopIndex].EffectType == 3)
            {
                // Item 26 is shown as 0.4 seconds of invulnerability, other type-3 items as 0.2
                // seconds.
                if (listItem[Common.currentShopIndex].Id == 26)
                {
                    textFunction.text = "INVULNERABLE TIME + 0.4 SEC";
                }
                else
                {
                    textFunction.text = "INVULNERABLE TIME + 0.2 SEC";
                }
                
            }
        }
        else if (listItem[Common.currentShopIndex].IsBought == 1 && listItem[Common.currentShopIndex].IsLocked == 0)
        {
            tkBtnBuy.SetSprite(11);
            flower.SetActive(false);
            textMoney.gameObject.SetActive(false);
            textPrice.gameObject.SetActive(false);
            textFunction.text = "This item has already been purchased";
            buttonBuy.transform.localPosition = new Vector3(1.69f, 3.45f, -3f);
            buttonUse.SetActive(false);

            // Items 29 and 30 are single-use items: the buy button moves left to make room for the
            // Use button, whose sprite shows whether it has been used.
            if (listItem[Common.currentShopIndex].Id == 29 || listItem[Common.currentShopIndex].Id == 30)
            {
                buttonBuy.transform.localPosition = new Vector3(0.3f, 3.45f, -3f);
                buttonUse.SetActive(true);
                if (listItem[Common.currentShopIndex].isUsedOnce==1)
                {
                    // Sprite 13 marks an already used item and sprite 12 one that can still be
                    // used.
                    tkBtnUse.SetSprite(13);
                }
                else if(listItem[Common.currentShopIndex].isUsedOnce == 0)
                {
                    tkBtnUse.SetSprite(12);
                }
            }
        }
        

        // Sound
        CON_SoundTitle.instance.ResumeSoundBGTitle();

        // Data
        Common.amThanh = Common.ds.GetTableBase().SoundOn;

        // SoundOn 1 unmutes and 0 mutes every sound controller; any other value keeps their
        // current flags, which are still applied below.
        dataSound = Common.amThanh;

        if(dataSound == 1)
        {
            CON_Sound.soundOff = false;
            CON_SoundPlay.soundOff = false;
            CON_SoundVehicle.soundOff = false;
            CON_SoundBatTinh.soundOff = false;
            CON_SoundTitle.instance.ResumeSoundBGTitle();
        }
        else if(dataSound == 0)
        {
            CON_Sound.soundOff = true;
            CON_SoundPlay.soundOff = true;
            CON_SoundVehicle.soundOff = true;
            CON_SoundBatTinh.soundOff = true;
            CON_SoundTitle.instance.PauseSoundBGTitle();
        }

        // Each controller's SoundOff gets the flag that was just set, so the stored setting takes
        // effect on entering the screen.
        CON_Sound.instance.SoundOff(CON_Sound.soundOff);
        CON_SoundPlay.instance.SoundOff(CON_SoundPlay.soundOff);
        CON_SoundVehicle.instance.SoundOff(CON_SoundVehicle.soundOff);
        CON_SoundBatTinh.instance.SoundOff(CON_SoundBatTinh.soundOff);
    }
    void Update()
    {
        // Only Android reads the Escape key here; other platforms leave the back action to the
        // Back button.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                // With no dialog open, Escape returns to the title by loading the loading scene
                // with UI_Title as the target, after killing every tween.
                if (!Common.isShowDialog)
                {
                    Common.nameUI = "UI_Title";
                    DOTween.KillAll();
                    Application.LoadLevel("UI_Load");
                }
                // With a dialog open, Escape closes the buy popup and the use popup and restores
                // touch and dialog state, the same as the No and OK buttons do.
                if (blackBG.activeSelf)
                {
                    canTouch = true;
                    Common.isShowDialog = false;
                    blackBG.SetActive(false);
                    textBuy.gameObject.SetActive(false);
                    textPlus.gameObject.SetActive(false);
                }
                if (popUpUse.activeSelf)
                {
                    canTouch = true;
                    Common.isShowDialog = false;
                    popUpUse.SetActive(false);
                    textUse.gameObject.SetActive(false);
                }
                
            }
        }
    }
    /// <summary>
    /// itemId is a list index, not an Id; it decides the highlight, while row text and flags come
    /// from listItem at that index.
    /// </summary>
    void CustomizeListObject(Transform contentRoot, int itemId)
    {
        contentRoot.Find("ID").GetComponent<TextMesh>().text = listItem[itemId].Id.ToString().Length == 1 ? "0" + listItem[itemId].Id.ToString() : listItem[itemId].Id.ToString();
        contentRoot.Find("ItemName").GetComponent<TextMesh>().fontSize = 28;
        contentRoot.Find("ItemName").GetComponent<TextMesh>().text = listItem[itemId].NameJP.ToString();
        // The selected item's row gets sprite 2 and the pink text colour; other rows get sprite 0
        // for even and 1 for odd indices, which gives alternating rows.
        if (itemId == Common.currentShopIndex)
        {
            contentRoot.Find("Row").GetComponent<tk2dSprite>().SetSprite(2);
            contentRoot.Find("ID").GetComponent<TextMesh>().color = new Color32(210, 95,130, 255);
            contentRoot.Find("ItemName").GetComponent<TextMesh>().color = new Color32(210, 95, 130, 255);
            contentRoot.Find("textSoLuongCanThiet").GetComponent<TextMesh>().color = new Color32(210, 95, 130, 255);
        }
        else
        {
            if (itemId % 2 == 0)
            {
                contentRoot.Find("Row").GetComponent<tk2dSprite>().SetSprite(0);
            }
            else
            {
                contentRoot.Find("Row").GetComponent<tk2dSprite>().SetSprite(1);
            }
            contentRoot.Find("ID").GetComponent<TextMesh>().color = new Color32(255, 255, 255, 255);
            contentRoot.Find("ItemName").GetComponent<TextMesh>().color = new Color32(255, 255, 255, 255);
            contentRoot.Find("textSoLuongCanThiet").GetComponent<TextMesh>().color = new Color32(255, 255, 255, 255);
        }
        

        // Unbought rows show the price next to check sprite 10; bought rows show check sprite 7
        // moved into the price slot, with the price hidden.
        if(listItem[itemId].IsBought == 0)
        {
            contentRoot.Find("Check").GetComponent<tk2dSprite>().SetSprite(10);
            contentRoot.Find("textSoLuongCanThiet").gameObject.SetActive(true);
            contentRoot.Find("textSoLuongCanThiet").GetComponent<TextMesh>().text = "x " + listItem[itemId].Price;
        }
        else if (listItem[itemId].IsBought == 1)
        {
            contentRoot.Find("Check").GetComponent<tk2dSprite>().SetSprite(7);
            contentRoot.Find("Check").transform.localPosition = new Vector3(5.29f, -0.51f , 0f);
            contentRoot.Find("textSoLuongCanThiet").gameObject.SetActive(false);
        }



        // Unlocked rows keep the name set above; locked rows mask it and raise the font from 28 to
        // 30.
        if (listItem[itemId].IsLocked == 0)
        {
            
        }
        else if (listItem[itemId].IsLocked == 1)
        {
            contentRoot.Find("ItemName").GetComponent<TextMesh>().text = "? ? ? ? ? ? ? ? ? ? ? ? ";
            contentRoot.Find("ItemName").GetComponent<TextMesh>().fontSize = 30;
        }
        
    }
    public void LoadData()
    {
        listItem = Common.ds.ThongTinSanVat().ToList();

        Common.canhHoa = Common.ds.GetTableBase().Flower;

        soHoaHienCo = Common.canhHoa;

        textSoLuongHoaHienCo.text = "x " + soHoaHienCo;

        // Doi Background
        stage = Common.ds.ThongTinCacManChoi();
        // Stages are numbered from 1 here, so stage 1 reads element 0 for its background image id.
        ChangeBackgroundShop(stage.ElementAt(Common.stage-1).DestinationImageID);
    }
    public void ChangeBackgroundShop(int id)
    {
        // Sets the background sprite by id directly; the id is the DestinationImageID given by
        // LoadData.
        tkBackground.spriteId = id;
    }

    #region EasyTouch sự kiện chạm
    void OnEnable()
    {
        // Handlers are added on enable and removed on disable and destroy, so a disabled shop gets
        // no touches.
        EasyTouch.On_TouchStart += On_TouchStart;
        EasyTouch.On_TouchDown += On_TouchDown;
        EasyTouch.On_TouchUp += On_TouchUp;
    }

    void OnDisable()
    {
        // Removing a handler that is not attached does nothing for a C# event, so running both
        // OnDisable and OnDestroy is harmless.
        UnsubscribeEvent();
    }

    public void OnDestroy()
    {
        UnsubscribeEvent();
    }

    public void UnsubscribeEvent()
    {
        EasyTouch.On_TouchStart -= On_TouchStart;
        EasyTouch.On_TouchDown -= On_TouchDown;
        EasyTouch.On_TouchUp -= On_TouchUp;
    }
    public void On_TouchStart(Gesture gesture)
    {
        // Row picking is ignored while a dialog is open, so the list cannot change under a popup.
        if (!Common.isShowDialog)
        {
            for (int i = 0; i < listPositionContent.Count; i++)
            {
                // Only a touch on a row's Row child counts; the loop stops at the first match.
                if (gesture.pickedObject == listPositionContent[i].transform.Find("Row").gameObject)
                {
                    // Sound: Button Click
                    CON_Sound.instance.PlaySoundSEChoose();   
                    // Restores the earlier selected row from Common.oldIdShop and the sprite saved
                    // when it was picked; with no earlier pick (-1), row 0 is reset to sprite 0.
                    if (Common.oldIdShop != -1)
                    {
                        listPositionContent[Common.oldIdShop].transform.Find("Row").GetComponent<tk2dSprite>().SetSprite(Common.oldColorShop);
                        listPositionContent[Common.oldIdShop].transform.Find("ID").GetComponent<TextMesh>().color = new Color32(255, 255, 255, 255);
                        listPositionContent[Common.oldIdShop].transform.Find("ItemName").GetComponent<TextMesh>().color = new Color32(255, 255, 255, 255);
                        listPositionContent[Common.oldIdShop].transform.Find("textSoLuongCanThiet").GetComponent<TextMesh>().color = new Color32(255, 255, 255, 255);

                        
                    }
                    else
                    {
                        listPositionContent[0].transform.Find("Row").GetComponent<tk2dSprite>().SetSprite(0);
                        listPositionContent[0].transform.Find("ID").GetComponent<TextMesh>().color = new Color32(255, 255, 255, 255);
                        listPositionContent[0].transform.Find("ItemName").GetComponent<TextMesh>().color = new Color32(255, 255, 255, 255);
                        listPositionContent[0].transform.Find("textSoLuongCanThiet").GetComponent<TextMesh>().color = new Color32(255, 255, 255, 255);
                    }
                    // The picked row's sprite is saved before it is set to the highlight, so
                    // picking the same row twice saves the sprite just restored and not sprite 2.
                    Common.oldColorShop = listPositionContent[i].transform.Find("Row").GetComponent<tk2dSprite>().spriteId;
                    listPositionContent[i].transform.Find("Row").GetComponent<tk2dSprite>().SetSprite(2);
                    listPositionContent[i].transform.Find("ID").GetComponent<TextMesh>().color = new Color32(210, 95, 130, 255);
                    listPositionContent[i].transform.Find("ItemName").GetComponent<TextMesh>().color = new Color32(210, 95, 130, 255);
                    listPositionContent[i].transform.Find("textSoLuongCanThiet").GetComponent<TextMesh>().color = new Color32(210, 95, 130, 255);


                    // The selection comes from the row's ID text, so "07" becomes index 6; it
                    // stays correct as long as that text matches the item's list index plus one.
                    Common.currentShopIndex = int.Parse(listPositionContent[i].transform.Find("ID").GetComponent<TextMesh>().text.ToString()) - 1;
                    Common.oldIdShop = i;


                    if (listItem[Common.currentShopIndex].IsLocked == 0)
                    {
                        textName.text = (listItem[Common.currentShopIndex].Id.ToString().Length == 1 ? "0" + listItem[Common.currentShopIndex].Id.ToString() : listItem[Common.currentShopIndex].Id.ToString()) + "     " + listItem[Common.currentShopIndex].NameJP;
                        textName.fontSize = 22;
                        textDescription.text = listItem[Common.currentShopIndex].Description;
                        
                        textDescription.fontSize = 23;
                    }
                    else if (listItem[Common.currentShopIndex].IsLocked == 1)
                    {
                        textName.text = (listItem[Common.currentShopIndex].Id.ToString().Length == 1 ? "0" + listItem[Common.currentShopIndex].Id.ToString() : listItem[Common.currentShopIndex].Id.ToString()) + "     ? ? ? ? ? ? ? ? ? ? ? ? ";
                        textName.fontSize = 22;
                        textDescription.text = listItem[Common.currentShopIndex].Hint;
                        textDescription.fontSize = 23;
                    }


                    // The buy button position and Use button are reset first, so a single-use
                    // layout left from the last pick does not carry over.
                    buttonBuy.transform.localPosition = new Vector3(1.69f, 3.45f, -3f);
                    buttonUse.SetActive(false);

                    // Fills the panel the same way Start does; here every type-2 item shows SPEED
                    // + 10% without checking its Id.
                    if (listItem[Common.currentShopIndex].IsBought == 0)
                    {
                        if (listItem[Common.currentShopIndex].IsLocked == 0)
                        {
                            tkBtnBuy.SetSprite(6);
                            boxBtnBuy.enabled = true;
                        }
                        else if (listItem[Common.currentShopIndex].IsLocked == 1)
                        {
                            tkBtnBuy.SetSprite(11);
                            boxBtnBuy.enabled = false;
                        }

                        flower.SetActive(true);
                        textMoney.gameObject.SetActive(true);
                        textMoney.text = "x " + listItem[Common.currentShopIndex].Price;
                        textPrice.gameObject.SetActive(true);
                        textPrice.text = "Price: ";
                        if (listItem[Common.currentShopIndex].EffectType == 0)
                        {
                            textFunction.text = "ENERGY + " + listItem[Common.currentShopIndex].Energy;
                        }
                        else if (listItem[Common.currentShopIndex].EffectType == 1)
                        {
                            if(listItem[Common.currentShopIndex].Id == 29 || listItem[Common.currentShopIndex].Id == 27)
                            {
                                textFunction.text = "RECOVERY TIME + 1 SEC";
                            }
                            else
                            {
                                textFunction.text = "RECOVERY TIME + 0.5 SEC";
                            }
                            
                        }
                        else if (listItem[Common.currentShopIndex].EffectType == 2)
                        {
                            textFunction.text = "SPEED + 10%";
                        }
                        else if (listItem[Common.currentShopIndex].EffectType == 3)
                        {
                            if (listItem[Common.currentShopIndex].Id == 26)
                            {
                                textFunction.text = "INVULNERABLE TIME + 0.4 SEC ";
                            }
                            else
                            {
                                textFunction.text = "INVULNERABLE TIME + 0.2 SEC";
                            }
                            
                        }
                    }
                    else if (listItem[Common.currentShopIndex].IsBought == 1)
                    {
                        tkBtnBuy.SetSprite(11);

                        // Bought items 29 and 30 get the Use button, with sprite 13 if used and 12
                        // if not.
                        if (listItem[Common.currentShopIndex].Id == 29 || listItem[Common.currentShopIndex].Id == 30)
                        {
                            buttonBuy.transform.localPosition = new Vector3(0.3f, 3.45f, -3f);
                            buttonUse.SetActive(true);
                            if (listItem[Common.currentShopIndex].isUsedOnce == 1)
                            {
                                tkBtnUse.SetSprite(13);
                            }
                            else if (listItem[Common.currentShopIndex].isUsedOnce == 0)
                            {
                                tkBtnUse.SetSprite(12);
                            }
                        }

                        flower.SetActive(false);
                        textMoney.gameObject.SetActive(false);
                        textPrice.gameObject.SetActive(false);
                        textFunction.text = "This item has already been purchased";
                    }
                    // Stops after the first matching row, so later rows are not checked.
                    break;
                }
            }
        }
        
    }
    public void On_TouchDown(Gesture gesture)
    {

    }
    public void On_TouchUp(Gesture gesture)
    {
        // Back, Buy and Use need no dialog open; the popup buttons only need canTouch, which each
        // of them turns off until its action ends.
        if (gesture.pickedObject == buttonBack && !Common.isShowDialog && canTouch)
        {
            // Sound: Button Click
            CON_Sound.instance.PlaySoundSEChoose();

            ZoomInButton(buttonBack, 1);
        }
        else if(gesture.pickedObject == buttonBuy && !Common.isShowDialog && canTouch)
        {
            // Buy only opens the dialog for unbought items; tapping it on a bought item does
            // nothing.
            if (listItem[Common.currentShopIndex].IsBought == 0)
            {
                // The dialog flag is set at tap time, before the tween ends, so row picking and
                // the Back button are blocked during the zoom.
                Common.isShowDialog = true;
                //Sound: Button Click
                CON_Sound.instance.PlaySoundButtonClickOK();
                transFromTextBuy.localPosition = new Vector3(0f, 0.45f, 0f);
                ZoomInButton(buttonBuy, 2);
            }
            else if (listItem[Common.currentShopIndex].IsBought == 1)
            {
            }
        }
        else if(gesture.pickedObject == buttonYes && canTouch)
        {
            canTouch = false;
            //Sound: Button Click
            CON_Sound.instance.PlaySoundButtonClickOK();
            ZoomInButton(buttonYes, 3);
        }
        else if (gesture.pickedObject == buttonNo && canTouch)
        {
            canTouch = false;
            //Sound: Button Click
            CON_Sound.instance.PlaySoundButtonCancel();
            ZoomInButton(buttonNo, 4);
        }
        else if (gesture.pickedObject == buttonOK && canTouch)
        {
            canTouch = false;
            //Sound: Button Click
            CON_Sound.instance.PlaySoundButtonClickOK();
            ZoomInButton(buttonOK, 5);
        }
        else if(gesture.pickedObject == buttonUse && !Common.isShowDialog && canTouch && listItem[Common.currentShopIndex].isUsedOnce == 0)
        {
            Common.isShowDialog = true;
            // Sound: Button Click
            CON_Sound.instance.PlaySoundButtonClickOK();

            ZoomInButton(buttonUse, 6);
        }
        else if(gesture.pickedObject == buttonUseYes && canTouch)
        {
            canTouch = false;
            // Sound: Button Click
            CON_Sound.instance.PlaySoundButtonClickOK();

            ZoomInButton(buttonUseYes, 7);
        }
        else if (gesture.pickedObject == buttonUseNo && canTouch)
        {
            canTouch = false;
            // Sound: Button Click
            CON_Sound.instance.PlaySoundButtonCancel();

            ZoomInButton(buttonUseNo, 8);
        }
        else if (gesture.pickedObject == buttonUseOk && canTouch)
        {
            canTouch = false;
            // Sound: Button Click
            CON_Sound.instance.PlaySoundButtonClickOK();

            ZoomInButton(buttonUseOk, 9);
        }
    }
    #endregion
    #region Zoom In - Zoom Out Button
    /// <summary>
    /// Stores the action code and plays the scale-in tween; the action itself runs only after the
    /// scale-back finishes.
    /// </summary>
    void ZoomInButton(GameObject button, int _idButton)
    {
        idButton = _idButton;

        button.transform.DOScale(Const.ZOOM_BUTTON_SIZE_IN, Const.ZOOM_BUTTON_SPEED).OnComplete(ZoomOutButton);
    }
    void ZoomOutButton()
    {
        // theButton stays null for codes outside 1 to 9, and the tween call below would then fail,
        // so idButton must be 1 to 9.
        GameObject theButton = null;

        if(idButton == 1)
        {
            theButton = buttonBack;
        }
        else if(idButton == 2)
        {
            theButton = buttonBuy;
        }
        else if(idButton == 3)
        {
            theButton = buttonYes;
        }
        else if (idButton == 4)
        {
            theButton = buttonNo;
        }
        else if (idButton == 5)
        {
            theButton = buttonOK;
        }
        else if (idButton == 6)
        {
            theButton = buttonUse;
        }
        else if (idButton == 7)
        {
            theButton = buttonUseYes;
        }
        else if (idButton == 8)
        {
            theButton = buttonUseNo;
        }
        else if (idButton == 9)
        {
            theButton = buttonUseOk;
        }

        // DOTween keeps one completion callback per tween, so the second OnComplete replaces the
        // first and ZoomDone runs once the button is back at scale 1.
        theButton.transform.DOScale(1f, Const.ZOOM_BUTTON_SPEED).OnComplete(ZoomOutButton).OnComplete(ZoomDone);
    }
    void ZoomDone()
    {
        // Stats are re-read from the base table before every action, so the purchase and use
        // arithmetic below starts from stored values, not older cached ones.
        Common.energy       = Common.ds.GetTableBase().Energy;
        energy              = Common.energy;
        Common.canhHoa      = Common.ds.GetTableBase().Flower;
        soHoaHienCo         = Common.canhHoa;
        Const.MOVE_SPEED    = Common.ds.GetTableBase().TocDo;
        speed               = Const.MOVE_SPEED;
        Common.heal         = Common.ds.GetTableBase().Heal;
        heal                = Common.heal;
        Common.addTimeBatTu = Common.ds.GetTableBase().BatTu;
        batTu               = Common.addTimeBatTu;

        // Code 1 (Back) goes to the title through the loading scene and kills all tweens first.
        if (idButton == 1)
        {
            Common.nameUI = "UI_Title";
            DOTween.KillAll();
            Application.LoadLevel("UI_Load");
        }
        else if (idButton == 2)
        {
            // Code 2 opens the buy popup; the x scale is set to Const.tyleWidth after the zoom.
            buttonBuy.transform.localScale = new Vector3(Const.tyleWidth, 1, 1);
            // A price above the petal count shows only OK; an equal price is allowed, so 20 petals
            // buy a 20 petal item but not a 25 petal one.
            if (listItem[Common.currentShopIndex].Price > soHoaHienCo)
            {
                blackBG.SetActive(true);
                buttonYes.SetActive(false);
                buttonNo.SetActive(false);
                buttonOK.SetActive(true);
                textBuy.gameObject.SetActive(true);
                textBuy.text = "Not enough lotus petals! \nYou can not buy it now!";
                transFromTextBuy.localPosition = new Vector3(0f, 0.4f, 0f);
            } 
            else if(listItem[Common.currentShopIndex].Price <= soHoaHienCo)
            {
                blackBG.SetActive(true);
                buttonYes.SetActive(true);
                buttonNo.SetActive(true);
                buttonOK.SetActive(false);
                textBuy.gameObject.SetActive(true);
                textBuy.text = "Are you sure to buy\n" + listItem[Common.currentShopIndex].NameJP + "?";
                // Items 1, 22 and 30 use hand-broken names; only 22 sets a font size, so 1 and 30
                // keep the size last set on textBuy.
                if(listItem[Common.currentShopIndex].Id ==1)
                {
                    textBuy.text = "Are you sure to buy \nSliced-chicken \nNoodle Soup?";
                }
                else if(listItem[Common.currentShopIndex].Id == 22)
                {
                    textBuy.text = "Are you sure to buy \nSteamed Rice \nPancake Rolls?";
                    textBuy.fontSize = 35;
                }
                else if (listItem[Common.currentShopIndex].Id == 30)
                {
                    textBuy.text = "Are you sure to buy \nSauce Of \nMacerated Fish?";
                }
                else
                {
                    textBuy.fontSize = 38;
                }
                
            }
        }
        else if (idButton == 3)
        {

            // Code 3 confirms the purchase; canTouch comes back but isShowDialog stays set, so the
            // popup stays until OK.
            canTouch = true;
            // The counter shows the new total straight away; with 50 petals and a price of 20 it
            // reads x 30, and the same value is stored later.
            textSoLuongHoaHienCo.text = "x " + (soHoaHienCo - listItem[Common.currentShopIndex].Price);
            buttonYes.SetActive(false);
            buttonNo.SetActive(false);
            buttonOK.SetActive(true);
            CON_Sound.instance.PlaySoundSEHadBought();
            textBuy.text = "Congratulations! \nYou just bought\n" + listItem[Common.currentShopIndex].NameJP;
            textBuy.fontSize = 35;
            textMoney.gameObject.SetActive(false);
            textPrice.gameObject.SetActive(false);
            flower.SetActive(false);
            transFromTextBuy.localPosition = new Vector3(0f, 0.77f, 0f);

            // Marks the item as bought in the data store before the stat writes below.
            Common.ds.UpdateSanVatMoi(1, listItem[Common.currentShopIndex].Id);
            textPlus.gameObject.SetActive(true);

            if (listItem[Common.currentShopIndex].EffectType == 0)
            {
                textPlus.text = "ENERGY + " + listItem[Common.currentShopIndex].Energy;
                // Energy items store the sum, so 100 stored energy plus an item's 20 gives 120.
                Common.ds.UpdateEnergyBase((energy+listItem[Common.currentShopIndex].Energy), 1);
            }
            else if (listItem[Common.currentShopIndex].EffectType == 1)
            {
                // Item 29 writes no heal here; its heal change is written when it is used (code
                // 7).
                if (listItem[Common.currentShopIndex].Id == 29)
                {
                    textPlus.text = "RECOVERY TIME + 1 SEC";
                }
                else
                {
                    if(listItem[Common.currentShopIndex].Id == 27)
                    {
                        textPlus.text = "RECOVERY TIME + 1 SEC";
                    }
                    else
                    {
                        textPlus.text = "RECOVERY TIME + 0.5 SEC";
                    }
                    
                    // Other type-1 items store heal minus the item's Heal, so 3 with an item value
                    // of 0.5 stores 2.5.
                    Common.ds.UpdateHealBase((heal - listItem[Common.currentShopIndex].Heal), 1);
                }
                
            }
            else if (listItem[Common.currentShopIndex].EffectType == 2)
            {
                // Item 30 writes no speed here; its speed change is written when it is used (code
                // 7).
                if (listItem[Common.currentShopIndex].Id == 30)
                {
                    textPlus.text = "SPEED + 10%";
                }
                else
                {
                    textPlus.text = "SPEED + 10%";
                    // Other type-2 items store the speed minus a tenth, so 5 becomes 4.5.
                    Common.ds.UpdateSpeedBase((speed - (speed * 0.1f)), 1);
                }
                
            }
            else if (listItem[Common.currentShopIndex].EffectType == 3)
            {
                if(listItem[Common.currentShopIndex].Id == 26)
                {
                    textPlus.text = "INVULNERABLE TIME + 0.4 SEC";
                }
                else
                {
                    textPlus.text = "INVULNERABLE TIME + 0.2 SEC";
                }

                
                // Every type-3 item adds its BatTu to the stored invulnerability time, whichever
                // text was shown.
                Common.ds.UpdateTimeBatTu((batTu + listItem[Common.currentShopIndex].BatTu), 1);
            }


            tkBtnBuy.SetSprite(11);

            // A newly bought item 29 or 30 gets the Use button, laid out the same way as in Start
            // and On_TouchStart.
            if (listItem[Common.currentShopIndex].Id == 29 || listItem[Common.currentShopIndex].Id == 30)
            {
                buttonBuy.transform.localPosition = new Vector3(0.3f, 3.45f, -3f);
                buttonUse.SetActive(true);
                if (listItem[Common.currentShopIndex].isUsedOnce == 1)
                {
                    tkBtnUse.SetSprite(13);
                }
                else if (listItem[Common.currentShopIndex].isUsedOnce == 0)
                {
                    tkBtnUse.SetSprite(12);
                }
            }

            // Petals are stored as the cached count minus the price, the same value shown in the
            // counter above.
            Common.ds.UpdateCanhSen((soHoaHienCo - listItem[Common.currentShopIndex].Price), 1);
            textFunction.text = "This item has already been purchased";
            // Redraws the bought item's row so it shows the check mark without reloading the
            // screen.
            LoadRow();
        }
        else if (idButton == 4)
        {
            // Codes 4 (No) and 5 (OK) close the buy popup and clear the dialog state; OK also
            // moves the text back to its default height.
            canTouch = true;
            Common.isShowDialog = false;
            blackBG.SetActive(false);
            textBuy.gameObject.SetActive(false);
            textPlus.gameObject.SetActive(false);

        }
        else if (idButton == 5)
        {
            canTouch = true;
            Common.isShowDialog = false;
            blackBG.SetActive(false);
            textBuy.gameObject.SetActive(false);
            textPlus.gameObject.SetActive(false);
            transFromTextBuy.localPosition = new Vector3(0f, 0.45f, 0f);
        }
        else if (idButton == 6)
        {
            // Code 6 opens the use popup with Yes and No; the prompt is set only for items 29 and
            // 30, which are the only ones that show Use.
            popUpUse.SetActive(true);
            buttonUseYes.SetActive(true);
            buttonUseNo.SetActive(true);
            buttonUseOk.SetActive(false);
            textUse.gameObject.SetActive(true);

            if (listItem[Common.currentShopIndex].Id == 29)
            {
                textUse.text = "Do you want to use \nVietnamese Crepe?";
            }
            else if (listItem[Common.currentShopIndex].Id == 30)
            {
                textUse.text = "Do you want to use \nSauce Of\n Macerated Fish?";
            }
            
        }
        else if(idButton == 7)
        {
            // Code 7 confirms use: item 29 stores heal minus its Heal and item 30 stores speed
            // minus a tenth, the stat writes skipped at purchase.
            canTouch = true;
            buttonUseYes.SetActive(false);
            buttonUseNo.SetActive(false);
            buttonUseOk.SetActive(true);
            // The Use button switches to the used sprite at once; the popup stays open with only
            // OK until code 9 closes it.
            tkBtnUse.SetSprite(13);
            textUse.gameObject.SetActive(true);

            if (listItem[Common.currentShopIndex].Id == 29)
            {
                textUse.text = "Vietnamese Crepe used! \nRecovery speed \nincreased by 1 sec";
                Common.ds.UpdateHealBase((heal - listItem[Common.currentShopIndex].Heal), 1);
            }
            else if(listItem[Common.currentShopIndex].Id ==30)
            {
                textUse.text = "Sauce Of \nMacerated Fish used! \nSpeed increased by 10%";
                Common.ds.UpdateSpeedBase((speed - (speed * 0.1f)), 1);
            }

            // Stores a flag and the item's used state, then LoadUse refreshes the list so
            // On_TouchUp stops accepting Use for this item.
            Common.ds.UpdateFirstUseItem(1);
            Common.ds.UpdateUseItem(1, listItem[Common.currentShopIndex].Id);
            LoadUse();
        }
        else if (idButton == 8)
        {
            // Codes 8 (No) and 9 (OK) close the use popup and clear the dialog state.
            canTouch = true;
            Common.isShowDialog = false;
            textUse.gameObject.SetActive(false);
            popUpUse.SetActive(false);

        }
        else if (idButton == 9)
        {
            canTouch = true;
            Common.isShowDialog = false;
            textUse.gameObject.SetActive(false);
            popUpUse.SetActive(false);
        }
    }
    #endregion
    public void LoadRow()
    {
        // Reloads items from the store, then sets IsBought on the selected one in memory, so the
        // row draws as bought whatever the reload returned.
        listItem = Common.ds.ThongTinSanVat().ToList();
        listItem[Common.currentShopIndex].IsBought = 1;
        // The row is chosen by the selected list index and gets the index Id-1, matching how Awake
        // paired rows with items.
        CustomizeListObject(listPositionContent[Common.currentShopIndex].transform, listItem[Common.currentShopIndex].Id-1);
    }
    public void LoadUse()
    {
        // Reloads items and marks the selected one as used in memory, which is what the Use check
        // in On_TouchUp reads.
        listItem = Common.ds.ThongTinSanVat().ToList();
        listItem[Common.currentShopIndex].isUsedOnce = 1;
    }
    
}

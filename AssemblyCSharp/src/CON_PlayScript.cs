/*
 * Runs one play session of a lane-crossing game. Awake resets the shared Common counters, creates
 * 30 pooled vehicles and Const.TONG_LANXE lanes under transBGLan, applies the stage skins and
 * pre-rolls the distances in listToaDoCanhSen. Start then loads sound, speed and heal settings
 * through Common.ds. EasyTouch callbacks drive a small input state machine built from touchDown,
 * countTapScreen, the hold flags, transfromTrungGian, canTouch and the tab counters; it starts
 * DOTween moves that shift the player sideways or scroll the lane container upward. Tween
 * completion callbacks reset that state, replay queued taps and, once per full forward step, move
 * the top lane to the bottom, spawn items and advance Common.quangDuong. Touching a running
 * vehicle records its id and greys it, and pausing sets Time.timeScale to 0.
 */
using DG.Tweening;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class CON_PlayScript : MonoBehaviour
{

    /// <summary>
    /// True while a move tween is running. The move methods set it; the completion callbacks and
    /// NCDungIm clear it. Every button path refuses to start a new move while it is true.
    /// </summary>
    public bool dangDiChuyen;
    public GameObject lanxePrefab;
    public GameObject xePrefab;
    public GameObject nguoiChoi;
    /// <summary>
    /// Gates button presses and vehicle touches. It is cleared as soon as a press starts a move,
    /// and restored by the completion callbacks and on release.
    /// </summary>
    public static bool canTouch = false;
    public GameObject background;
    private tk2dSprite tk2dBackground;


    public Transform transBGLan;
    public GameObject buttonSangTrai;
    public GameObject buttonSangPhai;
    public GameObject buttonLenTren;
    public GameObject buttonPause;
    public GameObject buttonRePlay;
    public GameObject hurryUp;
    public tk2dTextMesh textQuangDuong;
    public TextMesh textStage;
    public TextMesh textCanhHoa;

    private Transform transNguoiChoi;
    private Transform transButtonSangTrai;
    private Transform transButtonSangPhai;
    private Transform transButtonLenTren;
    /// <summary>
    /// Gates the pause button. Every completed or blocked move sets it to true, and PauseGame sets
    /// it to false.
    /// </summary>
    public static bool canTouchBtnPause;

    /// <summary>
    /// Lane transforms in creation order. Index i matches listLanScript[i] and the idLan assigned
    /// in TaoObjLan.
    /// </summary>
    private List<Transform> listTransLanXe;
    public CON_ChupAnhScript chupAnhScript;

    IEnumerable<Base> info;

    public GameObject pauseScreen;
    public DOTweenAnimation buttonPauseDOAnim;
    public GameObject bgFooter;
    public TextMesh textBestScore;

    /// <summary>
    /// Start of the next 10-wide window used when appending to listToaDoCanhSen. Awake sets it and
    /// ThemHoaSen advances it.
    /// </summary>
    int saveRandomSen { get; set; }
    private List<Transform> listTransCNV;
    [HideInInspector]
    public List<CON_LanScript> listLanScript;
    public CON_BatTinhScript batTinhScript;
    public GameObject batTinh;
    public GameObject newRecord;

    public GameObject helpScreen;
    public GameObject buttonCloseHelp;

    tk2dSpriteAnimator animNguoiChoi;

    /// <summary>
    /// Recomputed in LenTrenComplete from lanVuaNgat after each full forward step.
    /// </summary>
    public int lanDangDung;
    public bool endGame;

    int bestScore;
    /// <summary>
    /// Most recent move tween, sideways or forward. DungDiChuyenNguoiChoiKhiVaCham pauses and
    /// resumes it.
    /// </summary>
    Tween lanTween;
    bool checkBestScore;
    /// <summary>
    /// True until the first OnApplicationPause callback, so that first callback never opens the
    /// pause screen.
    /// </summary>
    bool isAwake;

    public GameObject batDauScreen;
    /// <summary>
    /// Kept in the same order as Common.listOBJPhuongTien. SetMauChoXeChupRoi searches it by idXe.
    /// </summary>
    private List<CON_XeScript> listAllXeScript;
    private BoxCollider2D boxNguoiChoi;

    /// <summary>
    /// True while the pause screen is up. Every touch handler ignores input while it is set.
    /// </summary>
    public static bool showStop;

    private void Awake()
    {
        // Common holds static fields, so the counters would otherwise keep the values from the
        // previous session.
        Common.startGame = false;
        Common.quangDuong = 0;
        Common.quangDuongHienThi = 0;
        Common.quangDuongThucTe = 0;
        Common.isBatTinh = false;
        Common.ds.UpdateFirstUseItem(0);
        // The road sprites must be fetched before ChangeLaneColor, because that method writes
        // their spriteId.
        tkNenDuong = nenDuong.GetComponent<tk2dSprite>();
        tkMauDuong = mauDuong.GetComponent<tk2dSprite>();
        ChangeLaneColor(Common.stage);
        isAwake = true;
        transNguoiChoi = nguoiChoi.transform;
        // The player starts at y 2.2. The first forward step tweens the player itself to local y
        // 1.3 rather than scrolling the lanes.
        transNguoiChoi.position = new Vector2(0f, 2.2f);
        checkBestScore = false;
        canTouch = false;
        canTouchBtnPause = false;
        Common.isClickButtonPause = false;

        transButtonSangTrai = buttonSangTrai.transform;
        transButtonSangPhai = buttonSangPhai.transform;
        transButtonLenTren = buttonLenTren.transform;
        // The "0000" format pads to four digits, so 37 is shown as "0037m".
        textQuangDuong.text = Common.quangDuong.ToString("0000") + "m";
        textStage.text = ("Stage"+" " + Common.stage).ToUpper();
        Common.canhHoa = Common.ds.GetTableBase().Flower;
        textCanhHoa.text = Common.canhHoa.ToString();
        boxNguoiChoi = nguoiChoi.GetComponent<BoxCollider2D>();
        // Vehicles are created before lanes, and both are parented to transBGLan, so scrolling
        // that transform moves them together.
        TaoObjXe();
        TaoObjLan();
        pauseScreen.SetActive(false);
        newRecord.SetActive(false);
        tk2dBackground = background.GetComponent<tk2dSprite>();
        animNguoiChoi = nguoiChoi.GetComponent<tk2dSpriteAnimator>();

        // Stages 1 to 8 each pick a background sprite. Any other stage value keeps the sprite the
        // prefab already has.
        if (Common.stage == 1)
        {
            tk2dBackground.SetSprite((int)SkinBG.Grass);
        }
        else if (Common.stage == 2)
        {
            tk2dBackground.SetSprite((int)SkinBG.Carpet);
        }
        else if (Common.stage == 3)
        {
            tk2dBackground.SetSprite((int)SkinBG.Dirt);
        }
        else if (Common.stage == 4)
        {
            tk2dBackground.SetSprite((int)SkinBG.PaperCutting);
        }
        else if (Common.stage == 5)
        {
            tk2dBackground.SetSprite((int)SkinBG.TablePiano);
        }
        else if (Common.stage == 6)
        {
            tk2dBackground.SetSprite((int)SkinBG.TableFood);
        }
        else if (Common.stage == 7)
        {
            tk2dBackground.SetSprite((int)SkinBG.TableBottle);
        }
        else if (Common.stage == 8)
        {
            tk2dBackground.SetSprite((int)SkinBG.TablePaint);
        }

        // Common.stage is 1-based, so the stage row is taken at index stage - 1.
        bestScore = Common.ds.ThongTinCacManChoi().ElementAt(Common.stage - 1).BestScore;
        var isFirst = Common.ds.ThongTinBase().ToList().ElementAt(0).IsFirst;

        // When IsFirst is 1, the help screen is shown instead of the start screen, and 0 is
        // written back through UpdateHelpScreen.
        if (isFirst == 1)
        {
            helpScreen.SetActive(true);
            batDauScreen.SetActive(false);
            Common.ds.UpdateHelpScreen(0);
        }
        else
        {
            batDauScreen.SetActive(true);
        }

        // A fresh list of photographed vehicle ids for this session. On_TouchStart branches on its
        // count.
        Common.saveIDXe = new List<int>();


        // Random.Range with ints excludes the upper bound, so this lane index lies in 0 to
        // TONG_LANXE - 1.
        lanHoaSen = Random.Range(0, Const.TONG_LANXE);
        listToaDoCanhSen = new List<int>();
        // Builds 19 values, one per 10-wide window starting at 11, so value i lies in 11+10i to
        // 20+10i. If a value is within 1 of the previous one it is raised by 1; for example, 20
        // followed by 21 becomes 20 followed by 22.
        int len = 11;
        for (int i = 0; i < 19; i++)
        {
            int random = Random.Range(len, len + 10);
            len = len + 10;
            listToaDoCanhSen.Add(random);
            if (i >= 1)
            {
                if (listToaDoCanhSen[i] - listToaDoCanhSen[i - 1] <= 1)
                {
                    listToaDoCanhSen[i] = listToaDoCanhSen[i] + 1;
                }
            }
        }
        // After 19 windows len is 11 + 190 = 201, so ThemHoaSen continues from the window that
        // starts at 201.
        saveRandomSen = len;
    }

    /// <summary>
    /// Appends 20 more values in 10-wide windows continuing from saveRandomSen, applying the same
    /// gap rule against the list's previous last value. Starting at 201, the windows run 201–210 up
    /// to 391–400, and saveRandomSen becomes 401. LenTrenComplete calls this when one or no values
    /// remain.
    /// </summary>
    public void ThemHoaSen()
    {
        int len = saveRandomSen;
        for (int i = 0; i < 20; i++)
        {
            int random = Random.Range(len, len + 10);
            len = len + 10;
            listToaDoCanhSen.Add(random);
            int last = listToaDoCanhSen.Count - 1;
            if (last >= 1)
            {
                if (listToaDoCanhSen[last] - listToaDoCanhSen[last - 1] <= 1)
                {
                    listToaDoCanhSen[last] = listToaDoCanhSen[last] + 1;
                }
            }
        }
        saveRandomSen = len;
    }

    public int lanHoaSen;

    public List<int> listToaDoCanhSen;


    /// <summary>
    /// Runs after Awake. It resets the pause flag and loads sound and per-run stats from Common.ds.
    /// </summary>
    private void Start()
    {
        CON_PlayScript.showStop = false;
        hold = false;

        // Load Sound       
        info = Common.ds.ThongTinBase();
        Common.isBatTu = false;

        // Every row of ThongTinBase sets all four sound classes' soundOff flags and applies them,
        // so with several rows the last row decides. A SoundOn value other than 0 or 1 reapplies
        // whatever flags were already set.
        foreach (var key in info)
        {
            if (key.SoundOn == 1)
            {
                CON_Sound.soundOff = false;
                CON_SoundPlay.soundOff = false;
                CON_SoundVehicle.soundOff = false;
                CON_SoundBatTinh.soundOff = false;
            }
            else if (key.SoundOn == 0)
            {
                CON_Sound.soundOff = true;
                CON_SoundPlay.soundOff = true;
                CON_SoundVehicle.soundOff = true;
                CON_SoundBatTinh.soundOff = true;
            }
            CON_Sound.instance.SoundOff(CON_Sound.soundOff);
            CON_SoundPlay.instance.SoundOff(CON_SoundPlay.soundOff);
            CON_SoundVehicle.instance.SoundOff(CON_SoundVehicle.soundOff);
            CON_SoundBatTinh.instance.SoundOff(CON_SoundBatTinh.soundOff);
        }
        // Const.MOVE_SPEED is the duration of every move tween in this class. It is also copied
        // into speed for HadUse.
        Const.MOVE_SPEED = Common.ds.GetTableBase().TocDo;
        speed = Const.MOVE_SPEED;
        Common.heal = Common.ds.GetTableBase().Heal;
        heal = Common.heal;
        listItem = Common.ds.ThongTinSanVat().ToList();
        // List positions 28 and 29 are the two items HadUse consumes; HadUse pairs them with ids
        // 29 and 30 in Common.ds. Each icon is shown only while isUsedOnce is 1.
        if (listItem[28].isUsedOnce == 1)
        {
            itemDungBanhXeo.SetActive(true);
        }
        else
        {
            itemDungBanhXeo.SetActive(false);
        }

        if (listItem[29].isUsedOnce == 1)
        {
            itemDungNuocMam.SetActive(true);
            // The icon at index 29 sits at y 0.8 when the index 28 icon is also shown, and at y
            // 1.36 otherwise.
            if (listItem[28].isUsedOnce == 1)
            {
                itemDungNuocMam.transform.localPosition = new Vector3(-7.55f, 0.8f, 0f);
            }
            else
            {
                itemDungNuocMam.transform.localPosition = new Vector3(-7.55f, 1.36f, 0f);
            }
        }
        else
        {
            itemDungNuocMam.SetActive(false);
        }
    }

    /// <summary>
    /// Creates a pool of 30 vehicles at (4, 0), all under transBGLan and tagged "Xe". The shared
    /// lists are cleared first so entries from an earlier session are not kept.
    /// </summary>
    private void TaoObjXe()
    {
        listAllXeScript = new List<CON_XeScript>();
        Common.listOBJPhuongTien.Clear();
        Common.listOBJPhuongTienDangChay.Clear();
        for (int i = 0; i < 30; i++)
        {
            GameObject obj_Xe = Instantiate(xePrefab, new Vector2(4.0f, 0), Quaternion.identity);
            obj_Xe.transform.parent = transBGLan.transform;
            obj_Xe.tag = "Xe";
            obj_Xe.name = "Xe";

            Common.listOBJPhuongTien.Add(obj_Xe);
            // Index i in listAllXeScript is the script of Common.listOBJPhuongTien[i].
            listAllXeScript.Add(Common.listOBJPhuongTien[i].GetComponent<CON_XeScript>());
        }
    }

    /// <summary>
    /// Stacks the lanes downward: lane 0 sits at y 0.83125 and each following lane is MOVE_SIZE_Y
    /// below the previous one. Lane i takes sprite listImgIDLan[i], so TONG_LANXE cannot exceed
    /// that array's 9 entries.
    /// </summary>
    private void TaoObjLan()
    {
        listTransLanXe = new List<Transform>();
        listLanScript = new List<CON_LanScript>();

        for (int i = 0; i < Const.TONG_LANXE; i++)
        {
            GameObject objLanXe = Instantiate(lanxePrefab, new Vector2(0.0f, 0), Quaternion.identity);

            if (i == 0)
            {
                objLanXe.transform.position = new Vector2(0, 0.83125f);
                objLanXe.transform.parent = transBGLan.transform;
                listTransLanXe.Add(objLanXe.transform);
            }
            else
            {
                // The world position is set before parenting. Assigning Transform.parent keeps
                // world position, so each lane stays where it was placed.
                objLanXe.transform.position = new Vector2(0, listTransLanXe[i - 1].position.y - Const.MOVE_SIZE_Y);
                objLanXe.transform.parent = transBGLan;
                listTransLanXe.Add(objLanXe.transform);
            }
            objLanXe.GetComponent<CON_LanScript>().idLan = i;
            objLanXe.GetComponent<tk2dSprite>().SetSprite(listImgIDLan[i]);
            objLanXe.GetComponent<CON_LanScript>().spriteLan = listImgIDLan[i];
            listLanScript.Add(objLanXe.GetComponent<CON_LanScript>());
        }

    }

    /// <summary>
    /// Each subscription here is removed in UnsubscribeEvent, which both OnDisable and OnDestroy
    /// call.
    /// </summary>
    void OnEnable()
    {
        EasyTouch.On_TouchStart += On_TouchStart;
        EasyTouch.On_TouchUp += On_TouchUp;
        EasyTouch.On_TouchDown += On_TouchDown;
    }

    void OnDisable()
    {
        UnsubscribeEvent();
    }

    private void Update()
    {
    }

    void OnDestroy()
    {
        // Writes vehicle state through Common.ds before the input events are detached.
        Common.ds.UpdateAllPhuongTienThanhCu();
        UnsubscribeEvent();
    }

    void UnsubscribeEvent()
    {
        EasyTouch.On_TouchStart -= On_TouchStart;
        EasyTouch.On_TouchUp -= On_TouchUp;
        EasyTouch.On_TouchDown -= On_TouchDown;
    }

    /// <summary>
    /// Counts forward steps in a cycle. LenTrenComplete recycles a lane only when this is 3, which
    /// happens on the first step and then on every third step.
    /// </summary>
    int moveForward = 0;

    /// <summary>
    /// Transform of the button the current press started on. It is null when no press is being
    /// tracked; release handling and hold repetition compare against it.
    /// </summary>
    Transform transfromTrungGian;
    /// <summary>
    /// Queued tap counts per direction. A counted tap in one direction zeroes the others, and
    /// completion callbacks decrement the counter and replay the move while it stays above 0.
    /// </summary>
    public  static int tabLeft = 0;
    public static int tabRight = 0;
    public static int tabDown = 0;
    bool hold = false;

    /// <summary>
    /// Set when a sideways move is refused at the edge or by a "CNV" obstacle. On_TouchDown refuses
    /// that direction until a successful move clears both flags.
    /// </summary>
    public bool vuongTuongTrai;
    public bool vuongTuongPhai;
    /// <summary>
    /// Record which button is held. Every branch that changes them sets all three, so at most one
    /// is true.
    /// </summary>
    bool holdLeft;
    bool holdRight;
    bool holdUp;

    /// <summary>
    /// Handles a finger resting on a button. On the first hold with nothing recorded, it records
    /// the button, blocks touch and starts ZoomButtonIn, which moves the player when the scale-up
    /// finishes. On later calls for the recorded button, it moves directly through RunEvenNoTouch.
    /// Because each move clears canTouch and the completion callback restores it, holding a button
    /// yields one move after another.
    /// </summary>
    public void On_TouchDown(Gesture gesture)
    {
        touchDown = true;

        if (Common.startGame == true && showStop == false && Common.isBatTinh == false)
        {
            // Khi chua tha tay, khong di chuyen duoc nhung bam them chuyen huong
            if (canTouch == true && endGame == false && showStop == false)
            {
                // Exactly one tap counted, meaning a single finger on one button.
                if (countTapScreen == 1)
                {
                    // A direction is refused while a different direction's hold flag is set or a
                    // move is running.
                    if (gesture.pickedObject == buttonSangTrai && dangDiChuyen == false && holdRight == false && holdUp == false)
                    {
                        if (transfromTrungGian != null)
                        {
                            if (vuongTuongTrai == false)
                            {
                                if (transfromTrungGian == transButtonSangTrai)
                                {
                                    canTouch = false;
                                    transfromTrungGian = transButtonSangTrai;
                                    RunEvenNoTouch(transButtonSangTrai);
                                }                         
                                holdRight = false;
                                holdUp = false;
                                holdLeft = true;
                            }
                        }
                        else
                        {
                            // First hold with no recorded button. The move is deferred until the
                            // zoom animation completes.
                            if (vuongTuongTrai == false)
                            {
                                holdRight = false;
                                holdUp = false;
                                holdLeft = true;

                                transfromTrungGian = transButtonSangTrai;
                                canTouch = false;
                                ZoomButtonIn(transButtonSangTrai);
                            }
                        }
                    }
                    else if (gesture.pickedObject == buttonSangPhai && dangDiChuyen == false && holdLeft == false && holdUp == false)
                    {
                        if (transfromTrungGian != null)
                        {
                            if (transfromTrungGian == transButtonSangPhai && vuongTuongPhai == false)
                            {
                                canTouch = false;
                                transfromTrungGian = transButtonSangPhai;
                                RunEvenNoTouch(transButtonSangPhai);
                            }
                            holdRight = true;
                            holdUp = false;
                            holdLeft = false;
                        }
                        else
                        {
                            if (vuongTuongPhai == false)
                            {
                                holdRight = true;
                                holdUp = false;
                                holdLeft = false;

                                transfromTrungGian = transButtonSangPhai;
                                canTouch = false;
                                ZoomButtonIn(transButtonSangPhai);
                            }
                        }
                    }
                    else if (gesture.pickedObject == buttonLenTren && dangDiChuyen == false && holdLeft == false && holdRight == false)
                    {
                        // No edge or wall flag is checked for the forward button. Obstacles ahead
                        // are tested inside DiChuyenNguoiChoiLenTren.
                        if (transfromTrungGian != null)
                        {
                            if (transfromTrungGian == transButtonLenTren)
                            {
                                transfromTrungGian = transButtonLenTren;
                                canTouch = false;
                                RunEvenNoTouch(transButtonLenTren);
                            }
                            holdRight = false;
                            holdUp = true;
                            holdLeft = false;
                        }
                        else
                        {
                            holdRight = false;
                            holdUp = true;
                            holdLeft = false;

                            transfromTrungGian = transButtonLenTren;
                            canTouch = false;
                            ZoomButtonIn(transButtonLenTren);
                        }
                    }
                }
                else if (countTapScreen > 1)
                {
                    if (gesture.pickedObject == buttonSangTrai && dangDiChuyen == false && holdRight == false && holdUp == false)
                    {
                        //  Khi chua tha tay, khong di chuyen duoc nhung bam them chuyen huong

                        if (transfromTrungGian != null)
                        {
                            if (vuongTuongTrai == false)
                            {
                                canTouch = false;
                                RunEvenNoTouch(transButtonSangTrai);
                                holdRight = false;
                                holdUp = false;
                                holdLeft = true;
                            }
                        }
                    }
                    else if (gesture.pickedObject == buttonSangPhai && dangDiChuyen == false && holdLeft == false && holdUp == false)
                    {
                        if (transfromTrungGian != null && vuongTuongPhai == false)
                        {
                            canTouch = false;
                            RunEvenNoTouch(transButtonSangPhai);
                        }

                        holdRight = true;
                        holdUp = false;
                        holdLeft = false;
                    }
                    else if (gesture.pickedObject == buttonLenTren && dangDiChuyen == false && holdLeft == false && holdRight == false)
                    {
                        if (transfromTrungGian != null)
                        {
                            canTouch = false;
                            RunEvenNoTouch(transButtonLenTren);
                            holdRight = false;
                            holdUp = true;
                            holdLeft = false;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Set by On_TouchDown and cleared by On_TouchUp. While it is false, the next On_TouchStart
    /// resets all input state.
    /// </summary>
    bool touchDown = false;

    /// <summary>
    /// Starts a touch. It resets input state after a release, counts the first button tap, queues
    /// directional taps, and handles touches on running vehicles and the pause button.
    /// </summary>
    public void On_TouchStart(Gesture gesture)
    {
        if (Common.startGame == true && showStop == false && Common.isBatTinh == false)
        {

            // Runs only when no touch has been seen since the last release. It clears the tap
            // count, hold flags and recorded button, and re-enables canTouch.
            if (touchDown == false)
            {
                countTapScreen = 0;
                touchDown = true;

                holdLeft = false;
                holdRight = false;
                holdUp = false;

                transfromTrungGian = null;
                canTouch = true;
            }

            // Only the first button tap while canTouch is true is counted, so countTapScreen goes
            // from 0 to 1 and no higher here.
            if (gesture.pickedObject == buttonSangTrai || gesture.pickedObject == buttonSangPhai || gesture.pickedObject == buttonLenTren)
            {
                if (canTouch && countTapScreen == 0)
                {
                    countTapScreen++;
                    transfromTrungGian = gesture.pickedObject.transform;
                }
            }

            if (endGame == false && showStop == false)
            {
                // Queues directional taps while nothing is held. Two quick taps on the left button
                // give tabLeft = 2, and DiChuyenNguoiChoiNgangComplete later replays the second
                // move.
                if (holdLeft == false && holdRight == false && holdUp == false)
                {
                    if (countTapScreen == 1)
                    {

                        if (gesture.pickedObject == buttonSangTrai)
                        {
                            tabDown = 0;
                            tabRight = 0;
                            tabLeft ++;
                        }
                        else if (gesture.pickedObject == buttonSangPhai)
                        {
                            tabDown = 0;
                            tabLeft = 0;
                            tabRight ++;

                        }
                        else if (gesture.pickedObject == buttonLenTren)
                        {
                            tabRight = 0;
                            tabLeft = 0;
                            tabDown ++;
                        }
                    }
                }

            }

        }


        // Checks the touched object against every running vehicle, matching by object identity.
        if (canTouch && endGame == false && showStop == false && Common.isBatTinh == false)
        {
            for (int i = 0; i < Common.listOBJPhuongTienDangChay.Count; i++)
            {
                if (gesture.pickedObject == Common.listOBJPhuongTienDangChay[i])
                {
                    var xeIdTouch = Common.listOBJPhuongTienDangChay[i].GetComponent<CON_XeScript>().idXe;

                    chupAnhScript.OnFlash();
                    // The first photographed id triggers ChupAnh. The second sets isActive and
                    // calls Hide if isActive was still false. Later ids are only recorded.
                    switch (Common.saveIDXe.Count)
                    {
                        case 0:  //Chua co da o dau
                            {
                                chupAnhScript.ChupAnh(xeIdTouch);
                                chupAnhScript.isActive = true;

                                Common.saveIDXe.Add(xeIdTouch);
                            }
                            break;
                        case 1: // Co 1 da o Pos chi
                            {
                                Common.saveIDXe.Add(xeIdTouch);
                                if (chupAnhScript.isActive == false)
                                {
                                    chupAnhScript.isActive = true;
                                    chupAnhScript.Hide();
                                }
                            }
                            break;
                        default:// >= 2 da o Pos chi
                            {
                                Common.saveIDXe.Add(xeIdTouch);
                            }
                            break;
                    }

                    // Each matching vehicle also plays the camera sound and greys every pooled
                    // vehicle that shares its id.
                    CON_Sound.instance.PlaySoundSECamera();
                    SetMauChoXeChupRoi(xeIdTouch);

                }
            }

        }
        else if (canTouchBtnPause == true)
        {

            // Because of the else, the pause press animation plays only when the vehicle branch's
            // conditions fail, for example while canTouch is false.
            if (gesture.pickedObject == buttonPause)
            {
                buttonPauseDOAnim.DORestartById("1");
            }
            else if (Common.isBatTinh == true)
            {
                batTinhScript.TouchGiam();
            }
        }
    }

    /// <summary>
    /// Number of counted taps on the recorded button. On_TouchStart sets it to 1 and On_TouchUp
    /// lowers it.
    /// </summary>
    int countTapScreen = 0;
    /// <summary>
    /// Ends a touch. It clears touchDown so the next start resets state, releases the held
    /// direction, and handles the help-close and pause buttons.
    /// </summary>
    public void On_TouchUp(Gesture gesture)
    {
        touchDown = false;

        if (gesture.pickedObject != null)
        {
            if (Common.startGame == true && showStop == false && Common.isBatTinh == false)
            {
                // Only a release on the recorded button lowers the tap count.
                if (gesture.pickedObject.transform == transfromTrungGian)
                {
                   
                        countTapScreen--;
                        // Clamped so the count never drops below 0; a release when the count is
                        // already 0 leaves it at 0.
                        countTapScreen = countTapScreen < 0 ? countTapScreen = 0  : countTapScreen;
                    
                }
            }

            // With no taps left, the hold state is cleared and touch re-enabled. This happens when
            // the release is on the held button, or whenever a press was recorded.
            if (countTapScreen == 0)
            {
                if (holdLeft == true && holdRight == false && holdUp == false && gesture.pickedObject == buttonSangTrai)
                {
                    holdLeft = false;
                    holdRight = false;
                    holdUp = false;
                    transfromTrungGian = null;
                    canTouch = true;
                }
                else if (holdLeft == false && holdRight == true && holdUp == false && gesture.pickedObject == buttonSangPhai)
                {
                    holdLeft = false;
                    holdRight = false;
                    holdUp = false;
                    transfromTrungGian = null;
                    canTouch = true;
                }
                else if (holdLeft == false && holdRight == false && holdUp == true && gesture.pickedObject == buttonLenTren)
                {
                    holdLeft = false;
                    holdRight = false;
                    holdUp = false;
                    transfromTrungGian = null;
                    canTouch = true;
                }
                else if (transfromTrungGian != null)
                {
                    holdLeft = false;
                    holdRight = false;
                    holdUp = false;
                    transfromTrungGian = null;
                    canTouch = true;
                }
            }
            else if (gesture.pickedObject.transform == transfromTrungGian)
            {
                // With taps still counted, the state is released only when the released button
                // matches the single held direction.
                if (holdLeft == true && holdRight == false && holdUp == false)
                {
                    if (gesture.pickedObject == buttonSangTrai)
                    {
                        holdLeft = false;
                        holdRight = false;
                        holdUp = false;
                        transfromTrungGian = null;
                        canTouch = true;
                    }
                }
                else if (holdLeft == false && holdRight == true && holdUp == false)
                {
                    if (gesture.pickedObject == buttonSangPhai)
                    {
                        holdLeft = false;
                        holdRight = false;
                        holdUp = false;
                        transfromTrungGian = null;
                        canTouch = true;
                    }
                }
                else if (holdLeft == false && holdRight == false && holdUp == true)
                {
                    if (gesture.pickedObject == buttonLenTren)
                    {
                        holdLeft = false;
                        holdRight = false;
                        holdUp = false;
                        transfromTrungGian = null;
                        canTouch = true;
                    }
                }
            }

            // Closing help swaps to the start screen. This runs regardless of game state.
            if (gesture.pickedObject == buttonCloseHelp)
            {
                CON_Sound.instance.PlaySoundButtonCancel();
                helpScreen.SetActive(false);
                batDauScreen.SetActive(true);
            }

            // The pause button acts on release, playing press animation "2" before pausing.
            if (canTouchBtnPause == true)
            {
                if (gesture.pickedObject == buttonPause)
                {
                    CON_Sound.instance.PlaySoundButtonClickOK();
                    buttonPauseDOAnim.DORestartById("2");
                    PauseGame();
                }
            }
        }
    }



    /// <summary>
    /// Scales the button to ZOOM_BUTTON_SIZE_IN over ZOOM_BUTTON_SPEED, then runs ZoomButtonOut, so
    /// the move starts only after that delay.
    /// </summary>
    void ZoomButtonIn(Transform transButton)
    {
        transButton.DOScale(Const.ZOOM_BUTTON_SIZE_IN, Const.ZOOM_BUTTON_SPEED).OnComplete(() =>
        {
            ZoomButtonOut(transButton);
        });
    }

    /// <summary>
    /// Immediate move without animation. Hold repetition and queued forward taps use it.
    /// </summary>
    void RunEvenNoTouch(Transform transButton)
    {
        ButtonMove(transButton);
    }

    void ButtonMove(Transform transButton)
    {
        if (transButton == transButtonSangTrai)
        {
            if (dangDiChuyen == false)
                DiChuyenNguoiChoiSangTrai();
        }
        else if (transButton == transButtonSangPhai)
        {
            if (dangDiChuyen == false)
                DiChuyenNguoiChoiSangPhai();
        }
        else if (transButton == transButtonLenTren)
        {
            if (dangDiChuyen == false)
                DiChuyenNguoiChoiLenTren();
        }
    }

    /// <summary>
    /// Starts the move for the given button unless one is already running, then scales the button
    /// back to 1.
    /// </summary>
    void ZoomButtonOut(Transform transButton)
    {
        if (transButton == transButtonSangTrai)
        {
            if (dangDiChuyen == false)
                DiChuyenNguoiChoiSangTrai();
        }
        else if (transButton == transButtonSangPhai)
        {
            if (dangDiChuyen == false)
                DiChuyenNguoiChoiSangPhai();
        }
        else if (transButton == transButtonLenTren)
        {
            if (dangDiChuyen == false)
                DiChuyenNguoiChoiLenTren();
        }
        transButton.DOScale(1f, Const.ZOOM_BUTTON_SPEED);
    }


    /// <summary>
    /// Has three outcomes. At the left edge it only runs the wall-blocked handling. If a "CNV"
    /// collider is on the left linecast it plays the collision sound, runs the wall-blocked
    /// handling and goes idle. Otherwise it tweens the player's X down by MOVE_SIZE_X over
    /// MOVE_SPEED and finishes in DiChuyenNguoiChoiNgangComplete.
    /// </summary>
    void DiChuyenNguoiChoiSangTrai()
    {
        // KiemTraViTriA also zeroes tabLeft when it reports the edge, which cancels queued left
        // taps.
        if (KiemTraViTriA(transNguoiChoi.position) == false)
        {
            if (KiemTraCNVBenTrai() == true)
            {
                CON_Sound.instance.PlaySoundSECollider();
                DiChuyenNguoiChoiNgangCompleteVuongTuongTrai();
                NCDungIm();
            }
            else
            {
                vuongTuongPhai = false;
                vuongTuongTrai = false;
                CON_Sound.instance.PlaySoundSEWalk();
                animNguoiChoi.Play("NCSangTrai");
                dangDiChuyen = true;
                // dangDiChuyen is set before the tween starts so that touch handlers firing during
                // the move are refused.
                lanTween = transNguoiChoi.DOLocalMoveX(transNguoiChoi.position.x - Const.MOVE_SIZE_X, Const.MOVE_SPEED).SetEase(Ease.Linear).OnComplete(DiChuyenNguoiChoiNgangComplete);
            }
        }
        else
        {
            canTouch = true;
            DiChuyenNguoiChoiNgangCompleteVuongTuongTrai();
        }

    }

    /// <summary>
    /// Mirror of the left move: the edge is x ≥ 3, the right linecast is tested and X is raised by
    /// MOVE_SIZE_X.
    /// </summary>
    void DiChuyenNguoiChoiSangPhai()
    {
        if (KiemTraViTriE(transNguoiChoi.position) == false)
        {
            if (KiemTraCNVBenPhai() == true)
            {
                CON_Sound.instance.PlaySoundSECollider();
                DiChuyenNguoiChoiNgangCompleteVuongTuongPhai();
                NCDungIm();
            }
            else
            {
                dangDiChuyen = true;
                vuongTuongPhai = false;
                vuongTuongTrai = false;
                CON_Sound.instance.PlaySoundSEWalk();
                animNguoiChoi.Play("NCSangPhai");
                lanTween = transNguoiChoi.DOLocalMoveX(transNguoiChoi.position.x + Const.MOVE_SIZE_X, Const.MOVE_SPEED).SetEase(Ease.Linear).OnComplete(DiChuyenNguoiChoiNgangComplete);
            }
        }
        else
        {
            canTouch = true;
            DiChuyenNguoiChoiNgangCompleteVuongTuongPhai();

        }

    }

    /// <summary>
    /// Set while the forward walk animation is playing, so rapid steps within 0.15 s do not restart
    /// it.
    /// </summary>
    bool animDiThang = false;
    void CanAnimDiThang()
    {
        animDiThang = false;
    }

    /// <summary>
    /// Takes one forward step. A "CNV" obstacle ahead stops it and re-enables input. While
    /// isBatTinh is set, nothing happens and canTouch stays as the caller left it.
    /// </summary>
    void DiChuyenNguoiChoiLenTren()
    {

        if (KiemTraCNVPhiaTruoc() == true)
        {
            CON_Sound.instance.PlaySoundSECollider();

            canTouch = true;
            canTouchBtnPause = true;
            NCDungIm();
        }
        else if (Common.isBatTinh == false)//Neu Ko vao Bat Tinh
        {
            // The walk sound plays on every step, but the animation restarts at most once per 0.15
            // s.
            CON_Sound.instance.PlaySoundSEWalk();
            if (animDiThang == false)
            {
                animDiThang = true;
                Invoke("CanAnimDiThang", 0.15f);
                animNguoiChoi.Play("NCDiThang");
            }

            // moveForward runs 1, 2, 3 over three steps after the first. The distance label
            // advances on the step that starts with 2, which is also the step LenTrenComplete
            // recycles on.
            if (moveForward == 3)
            {
                moveForward = 0;
            }

            if (moveForward == 2)
            {
                Common.quangDuongHienThi++;
                Common.quangDuongThucTe++;
                // Only the displayed distance is clamped to 9999, which fits the four-digit
                // format; quangDuongThucTe keeps counting.
                Common.quangDuongHienThi = Common.quangDuongHienThi > 9999 ? Common.quangDuongHienThi = 9999 : Common.quangDuongHienThi = Common.quangDuongHienThi;
                textQuangDuong.text = Common.quangDuongHienThi.ToString("0000") + "m";
            }

            // First step of the session: the player itself moves to local y 1.3. moveForward is
            // forced to 3 so the recycle runs at once, and the distance counts immediately.
            if (Common.quangDuong == 0)
            {
                lanTween = transNguoiChoi.DOLocalMoveY(1.3f, Const.MOVE_SPEED).SetEase(Ease.Linear).OnComplete(LenTrenComplete);

                moveForward = 2;
                moveForward++;
                Common.quangDuongHienThi ++;
                Common.quangDuongThucTe ++;

                Common.quangDuongHienThi = Common.quangDuongHienThi > 9999 ? Common.quangDuongHienThi = 9999 : Common.quangDuongHienThi = Common.quangDuongHienThi;
                textQuangDuong.text = Common.quangDuongHienThi.ToString("0000") + "m";
            }
            else
            {
                // Later steps scroll the whole lane container up by MOVING_SIZE_Y, with the player
                // staying in place.
                lanTween = transBGLan.DOLocalMoveY(transBGLan.position.y + Const.MOVING_SIZE_Y, Const.MOVE_SPEED).SetEase(Ease.Linear).OnComplete(LenTrenComplete);
                moveForward++;
            }

            dangDiChuyen = true;

            // The banner appears once per session, the first time quangDuong exceeds a non-zero
            // stored best. A 3-second hide coroutine is started on every step that qualifies.
            if (Common.quangDuong > bestScore)
            {
                if (bestScore != 0)
                {
                    if (checkBestScore == false)
                    {
                        checkBestScore = true;
                        newRecord.SetActive(true);
                    }
                    StartCoroutine(WaitDisableNewRecord());
                }
            }

        }
    }

    /// <summary>
    /// Runs when a left move is refused. While batTinh is inactive, sideways queues are dropped and
    /// touch is restored; otherwise touch stays blocked. The wall flag then refuses further left
    /// presses.
    /// </summary>
    private void DiChuyenNguoiChoiNgangCompleteVuongTuongTrai()
    {
        // batTinh being active keeps input blocked until that screen's own flow changes it.
        if (batTinh.activeInHierarchy == false)
        {
            tabLeft = 0;
            tabRight = 0;
            canTouch = true;
        }
        else
        {
            canTouch = false;
        }
        if (tabRight == 0 && tabLeft == 0)
        {
            NCDungIm();
        }
        vuongTuongTrai = true;
        canTouchBtnPause = true;
    }

    private void DiChuyenNguoiChoiNgangCompleteVuongTuongPhai()
    {
        if (batTinh.activeInHierarchy == false)
        {
            tabLeft = 0;
            tabRight = 0;
            canTouch = true;
        }
        else
        {
            canTouch = false;
        }
        if (tabRight == 0 && tabLeft == 0)
        {
            NCDungIm();
        }
        vuongTuongPhai = true;
        canTouchBtnPause = true;
    }

    /// <summary>
    /// Completes a sideways move. One queued tap is consumed; if more remain, the button zooms
    /// again and touch is blocked until that next move. For example, tabLeft 2 becomes 1, triggers
    /// another move, and the next completion brings it to 0 and goes idle.
    /// </summary>
    private void DiChuyenNguoiChoiNgangComplete()
    {
        if (batTinh.activeInHierarchy == false)
        {
            canTouch = true;

            dangDiChuyen = false;
            // Only one direction is consumed per completion; left takes precedence if both
            // counters are somehow set.
            if (tabLeft > 0)
            {
                tabLeft--;
                if (tabLeft > 0)
                {
                    ZoomButtonIn(transButtonSangTrai);
                    canTouch = false;
                }
            }
            else if (tabRight > 0)
            {
                tabRight--;
                if (tabRight > 0)
                {
                    ZoomButtonIn(transButtonSangPhai);
                    canTouch = false;
                }
            }
        }
        else
        {
            canTouch = false;
        }
        if (tabRight == 0 && tabLeft == 0)
        {
            NCDungIm();
        }

        // Any completed sideways move clears both wall flags, since the player is no longer where
        // it was blocked.
        vuongTuongPhai = false;
        vuongTuongTrai = false;
        canTouchBtnPause = true;
    }

    /// <summary>
    /// Random.Range(0, 10) yields 0 to 9; values 0 to 7 give type 1 (8 in 10) and 8 to 9 give type
    /// 2.
    /// </summary>
    int RandomEnergy()
    {
        int typeItem = 0;
        int randomTyle = Random.Range(0, 10);
        if (randomTyle < 8)
        {
            typeItem = 1;
        }
        else
        {
            typeItem = 2;
        }
        return typeItem;
    }

    /// <summary>
    /// Picks one of the first five entries of Common.listPositionItem at random, redrawing until it
    /// finds one not already in listObjetIntLan. Callers use it only while that list has fewer than
    /// 4 entries.
    /// </summary>
    float RandomPositionItem()
    {
        float itemPosition = 0.0f;
        bool checkRandom = false;
        if (Common.listObjetIntLan.Count > 0)
        {
            while (checkRandom == false)
            {
                int i = Random.Range(0, 5);
                bool check = Common.listObjetIntLan.Contains(Common.listPositionItem[i]);
                if (check == false)
                {
                    itemPosition = Common.listPositionItem[i];
                    checkRandom = true;
                }
            }
        }
        else
        {
            int i = Random.Range(0, 5);
            itemPosition = Common.listPositionItem[i];
        }
        return itemPosition;
    }


    /// <summary>
    /// Completes a forward step. On a recycle step it moves the lane above the view to the bottom,
    /// populates it and advances the distance counters. After every step it restores input and
    /// replays queued forward taps.
    /// </summary>
    private void LenTrenComplete()
    {
        // Only the first step and every third step after it reach this block, so quangDuong counts
        // recycles, not taps.
        if (moveForward == 3)
        {
            int cs = 0;
            int slLanAnToan = Common.LanAnToan(Common.stage);
            for (int i = 0; i < Const.TONG_LANXE; i++)
            {
                // Positions are compared after Common.LamTron, so the lane at about 7.48 matches
                // despite float drift, and it is moved to -7.48.
                if (Common.LamTron(listTransLanXe[i].position.y) == Common.LamTron(7.4812503f))
                {
                    listLanScript[i].GetComponent<CON_LanScript>().isHaveCVN = false;
                    listTransLanXe[i].position = new Vector2(0.0f, -7.4812503f);

                    listLanScript[i].ResetCNV();
                    listLanScript[i].DungTaoTanSuatXeChay();

                    // The lane image changes when quangDuong + 6 is a multiple of the stage's lane
                    // count; for example, a count of 5 gives quangDuong 4, 9, 14 and so on. The
                    // start at 0 is skipped.
                    if (((Common.quangDuong + 6) % slLanAnToan) == 0 && Common.quangDuong != 0)
                    {
                        listLanScript[i].ChangeImageLan();
                    }

                    cs = i;

                    Common.listObjetIntLan.Clear();

                    if (Common.listLoaiLan[Const.TONG_LANXE + Common.quangDuong - 4] == 99)
                    {
                        listLanScript[i].GetComponent<CON_LanScript>().isHaveCVN = true;
                        listLanScript[i].CreateListPosCanhHoa();
                        listLanScript[i].TaoCNV();
                    }

                    //PowerLight
                    if (((Const.TONG_LANXE + Common.quangDuong - 3) % 15) == 0)
                    {
                        // Runs when TONG_LANXE + quangDuong - 3 is a multiple of 15. Values 0 to 4
                        // out of 0 to 9 pass, so the item appears half of those times.
                        var checkItemSiskaTrue = false;
                        int randomTimeItemSiska = Random.Range(0, 10);
                        if (randomTimeItemSiska < 5)
                        {
                            checkItemSiskaTrue = true;
                        }
                        else
                        {
                            checkItemSiskaTrue = false;
                        }

                        if (Common.listObjetIntLan.Count < 4 && checkItemSiskaTrue == true)
                        {
                            // The one shared item object is reparented to the recycled lane so it
                            // scrolls with that lane; z -1 keeps it in front.
                            obj_Item_BatTu.SetActive(true);
                            float itemPosition_BatTu = RandomPositionItem();
                            obj_Item_BatTu.transform.SetParent(listTransLanXe[i]);
                            obj_Item_BatTu.transform.position = new Vector3(itemPosition_BatTu, listTransLanXe[i].position.y, -1f);
                        }
                    }

                    //Energy
                    if (((Const.TONG_LANXE + Common.quangDuong - 3) % 10) == 0)
                    {
                        // Same rule as above, but for multiples of 10. Common.typeItemEnergy
                        // records which of the two variants was placed.
                        var checkItemEnergyTrue = false;
                        int randomTimeItemEnergy = Random.Range(0, 10);
                        if (randomTimeItemEnergy < 5)
                        {
                            checkItemEnergyTrue = true;
                        }
                        else
                        {
                            checkItemEnergyTrue = false;
                        }

                        if (Common.listObjetIntLan.Count < 4 && checkItemEnergyTrue == true)
                        {
                            obj_Item_Energy.SetActive(true);
                            float itemPosition_Energy = RandomPositionItem();
                            int typeItemEnergy = RandomEnergy();
                            if (typeItemEnergy == 1)
                            {
                                Common.typeItemEnergy = 1;
                                sprite_Item_Energy.spriteId = 91;
                                anim_Item_Energy.Play("Energy_1");
                            }
                            else
                            {
                                Common.typeItemEnergy = 2;
                                sprite_Item_Energy.spriteId = 98;
                                anim_Item_Energy.Play("Energy_2");
                            }
                            obj_Item_Energy.transform.SetParent(listTransLanXe[i]);
                            obj_Item_Energy.transform.position = new Vector3(itemPosition_Energy, listTransLanXe[i].position.y, -1f);
                        }
                    }
                }
            }

            //init hoa sen
            if (listToaDoCanhSen[0] - 5 == Common.quangDuongThucTe)//Dua canh hoa sen ra khi tren chi so - 5
            {
                // Spawns on lane cs, the last lane recycled in the loop above (0 if none matched),
                // 5 steps before the next value. A value of 17 therefore spawns when
                // quangDuongThucTe is 12, and the list is topped up once 1 or fewer values remain.
                listLanScript[cs].TaoSen();
                listToaDoCanhSen.RemoveAt(0);
                if (listToaDoCanhSen.Count <= 1)
                {
                    ThemHoaSen();
                }
            }

            //init xe lap
            if ((Common.quangDuongThucTe + 5) % 200 == 0)
            {
                // Runs when quangDuongThucTe is 195, 395, 595 and so on.
                listLanScript[cs].TaoSenSpecial();
            }

            // When both items were placed at the same spot, only the energy item stays visible.
            if (obj_Item_Energy.transform.position == obj_Item_BatTu.transform.position)
            {
                obj_Item_BatTu.SetActive(false);
            }

            Common.quangDuong++;

            // The starting background is hidden once the fourth recycle is done.
            if (Common.quangDuong == 4)
            {
                background.SetActive(false);
            }

            if (Common.quangDuong >= 2)
            {
                // Index of the lane just passed, wrapped into range. quangDuong 2 gives 0, and
                // quangDuong TONG_LANXE + 1 gives -1, which wraps to TONG_LANXE - 1.
                lanVuaNgat = ((Common.quangDuong % Const.TONG_LANXE) - 2);
                if (lanVuaNgat < 0)
                {
                    lanVuaNgat = Const.TONG_LANXE + lanVuaNgat;
                }
                lanDangDung = lanVuaNgat + 1;
                if (lanDangDung > 8)
                {
                    lanDangDung = 0;
                }
                // Lane type for the passed lane, taken from the same Common.listLoaiLan sequence
                // used when it was recycled.
                var type = Common.listLoaiLan[Common.quangDuong - 2];


                // Refills the passed lane with vehicles only when it has no pending invoke, is not
                // on a safe-lane multiple, is not type 99 and has not already made vehicles.
                if (listLanScript[lanVuaNgat].CheckInvokeRun() == false && (Common.quangDuong - 1) % slLanAnToan != 0 && type != 99 && listLanScript[lanVuaNgat].daTaoXe == false)
                {
                    listLanScript[lanVuaNgat].TaoLaiXe(Common.quangDuong - 2);
                }
                // The lane at index (quangDuong + 2) modulo TONG_LANXE starts its traffic, unless
                // the step falls on a safe-lane multiple. Const.SL_LOAD counts these starts.
                if ((Common.quangDuong - 1) % slLanAnToan != 0)
                {
                    int lan = (2 + Common.quangDuong) % Const.TONG_LANXE;
                    listLanScript[lan].TaoTanSuatXeChay(2 + Common.quangDuong);
                    Const.SL_LOAD++;
                }

                // When exactly 5 lane types remain beyond quangDuongThucTe, csThietLapLanScript
                // extends the list.
                if (Common.listLoaiLan.Count-Common.quangDuongThucTe == 5)
                {
                    //add them lan
                    csThietLapLanScript.AddThemLan();
                    
                }
            }
            else
            {
                lanDangDung = 0;
            }
        }

        // Every forward step, recycled or not, ends by clearing the move and wall flags and
        // restoring input.
        vuongTuongPhai = false;
        vuongTuongTrai = false;
        dangDiChuyen = false;
        canTouch = true;
        canTouchBtnPause = true;

        // Queued forward taps replay at once through RunEvenNoTouch, without the zoom delay used
        // for sideways queues.
        if (tabDown > 0)
        {
            tabDown--;
            if (tabDown > 0)
            {
                RunEvenNoTouch(transButtonLenTren);
            }
        }

        if (tabDown == 0)
        {
            NCDungIm();
        }

    }

    /// <summary>
    /// Left edge test after rounding both sides, so x = -3.0001 counts as the edge. It also cancels
    /// queued left taps.
    /// </summary>
    bool KiemTraViTriA(Vector2 toadoNguoiChoi)
    {
        if (Common.LamTron(toadoNguoiChoi.x) <= Common.LamTron(-3f))
        {
            tabLeft = 0;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Right edge test at x ≥ 3. It also cancels queued right taps.
    /// </summary>
    bool KiemTraViTriE(Vector2 toadoNguoiChoi)
    {
        if (Common.LamTron(toadoNguoiChoi.x) >= Common.LamTron(3f))
        {
            tabRight = 0;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Paired by index: arrTransLineEnd must have at least as many entries as arrTransLineStart.
    /// </summary>
    public Transform[] arrTransLineStart;
    public Transform[] arrTransLineEnd;

    public Transform lineStartRigh;
    public Transform lineEndRigh;
    public Transform lineStartLeft;
    public Transform lineEndLeft;
    public CON_ThietLapLanScript csThietLapLanScript;
    /// <summary>
    /// Casts a line for each start/end pair and reports true on the first hit whose collider is
    /// named exactly "CNV".
    /// </summary>
    bool KiemTraCNVPhiaTruoc()
    {
        bool checkBool = false;
        RaycastHit2D checkRaycast = new RaycastHit2D();
        for (int j = 0; j < arrTransLineStart.Length; j++)
        {
            // Linecast returns only the first collider on the line, so another collider nearer the
            // start hides a "CNV" behind it.
            checkRaycast = Physics2D.Linecast(arrTransLineStart[j].position, arrTransLineEnd[j].position);
            if (checkRaycast.transform != null)
            {

                if (checkRaycast.collider != null)
                {
                    if (checkRaycast.collider.name.Equals("CNV"))
                    {
                        checkBool = true;
                        break;
                    }
                }
            }
        }

        return checkBool;
    }
    /// <summary>
    /// Single-line version of the same test for the left side. The right-side version below uses
    /// lineStartRigh and lineEndRigh.
    /// </summary>
    bool KiemTraCNVBenTrai()
    {
        bool checkBool = false;
        RaycastHit2D checkRaycast = new RaycastHit2D();
        checkRaycast = Physics2D.Linecast(lineStartLeft.position, lineEndLeft.position);
        if (checkRaycast.transform != null)
        {
            if (checkRaycast.collider != null)
            {
                if (checkRaycast.collider.name.Equals("CNV"))
                {
                    checkBool = true;

                }
            }
        }
        return checkBool;
    }

    bool KiemTraCNVBenPhai()
    {
        bool checkBool = false;
        RaycastHit2D checkRaycast = new RaycastHit2D();
        checkRaycast = Physics2D.Linecast(lineStartRigh.position, lineEndRigh.position);
        if (checkRaycast.transform != null)
        {
            if (checkRaycast.collider != null)
            {
                if (checkRaycast.collider.name.Equals("CNV"))
                {
                    checkBool = true;
                }
            }
        }
        return checkBool;
    }

    /// <summary>
    /// Freezes play and shows the pause screen with the stored best score. It hides the pause
    /// button and footer, and moves the batTinh and hurryUp objects to x 8.
    /// </summary>
    void PauseGame()
    {
        Common.isClickButtonPause = true;
        buttonPause.SetActive(false);
        // A timeScale of 0 stops scaled-time updates, including WaitForSeconds in
        // WaitDisableNewRecord.
        Time.timeScale = 0;

        if (batTinh.activeInHierarchy)
        {
            Common.isBatTinh = false;
            batTinh.transform.position = new Vector2(8.0f, 0);
        }

        showStop = true;
        canTouchBtnPause = false;

        textBestScore.text = Common.ds.ThongTinCacManChoi().ElementAt(Common.stage - 1).BestScore.ToString("0000") + "m";

        pauseScreen.SetActive(true);
        bgFooter.SetActive(false);
        
        if (hurryUp.activeInHierarchy)
        {
            hurryUp.transform.position = new Vector2(8.0f, 2.45f);
        }

        // Only the X scale of the replay button is set, to Const.tyleWidth.
        buttonRePlay.transform.localScale = new Vector3(Const.tyleWidth, 1f, 1f);
    }

    /// <summary>
    /// Hides the new-record banner 3 seconds of scaled time after it starts.
    /// </summary>
    IEnumerator WaitDisableNewRecord()
    {
        yield return new WaitForSeconds(3f);
        newRecord.SetActive(false);
    }

    /// <summary>
    /// Stops the lane's collision-time spawning, then retags every current child of that lane as
    /// "XeKhongChoDam". Items parented to the lane in LenTrenComplete are children too, so they are
    /// retagged as well.
    /// </summary>
    public void DungXuatHienXeKhiVaCham(int idLan)
    {

        listLanScript[idLan].DungTaoTanSuatXeChayVaCham();

        List<Transform> listTransXeTrongLan = new List<Transform>();
        // The children are copied into a list before retagging.
        foreach (Transform child in listTransLanXe[idLan]) listTransXeTrongLan.Add(child);
        foreach (Transform transXe in listTransXeTrongLan)
        {
            transXe.tag = "XeKhongChoDam";
        }
    }

    /// <summary>
    /// Pauses or resumes the latest move tween. Resuming only calls Play when the tween is not
    /// already playing.
    /// </summary>
    public void DungDiChuyenNguoiChoiKhiVaCham(bool isStop)
    {
        if (isStop == true)
        {
            lanTween.Pause();
        }
        else
        {
            if (lanTween.IsPlaying() == false)
            {
                lanTween.Play();
            }
        }
    }


    public void NCNamNgang()
    {
        animNguoiChoi.Play("NCNamNgang");
    }

    /// <summary>
    /// Also clears dangDiChuyen, so a blocked move frees input even though no tween ran.
    /// </summary>
    public void NCDungIm()
    {
        dangDiChuyen = false;
        animNguoiChoi.Play("NCDungIm");
    }


    /// <summary>
    /// Unity calls this with false when the app resumes. The first call only clears isAwake.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        // After that first call, a resume opens the pause screen unless the pause, start or help
        // screen is already showing.
        if (!pauseStatus && isAwake == false && !pauseScreen.activeInHierarchy && !batDauScreen.activeInHierarchy && !helpScreen.activeInHierarchy)
        {
            PauseGame();
        }
        else
        {
            isAwake = false;
        }
    }

    /// <summary>
    /// Greys every pooled vehicle with the given id; more than one can match.
    /// </summary>
    void SetMauChoXeChupRoi(int id)
    {
        for (int i = 0; i < listAllXeScript.Count; i++)
        {
            if (listAllXeScript[i].idXe == id)
            {
                listAllXeScript[i].ThayXeMauXam(true);
            }
        }
    }

    float speed;
    float heal;
    List<Item> listItem;

    public GameObject itemDungNuocMam;
    public GameObject itemDungBanhXeo;

    /// <summary>
    /// Consumes the two item flags. List index 28 is cleared in memory and under id 29, and heal +
    /// 1 is stored. Index 29 is cleared under id 30, and speed / 0.9 is stored.
    /// </summary>
    public void HadUse()
    {
        // The loop runs twice, but the first pass clears both flags, so the second pass changes
        // nothing.
        for (int i = 28; i < 30; i++)
        {
            if (listItem[28].IsBought == 1 && listItem[28].isUsedOnce == 1)
            {
                //Heal
                listItem[28].IsBought = 0;
                Common.ds.UpdateSanVatMoi(0, 29);
                listItem[28].isUsedOnce = 0;
                Common.ds.UpdateUseItem(0, 29);
                // heal is the value loaded in Start, so 2 becomes 3 for the next session.
                Common.ds.UpdateHealBase(heal + 1.0f, 1);
            }

            if (listItem[29].IsBought == 1 && listItem[29].isUsedOnce == 1)
            {
                //Speed
                listItem[29].IsBought = 0;
                Common.ds.UpdateSanVatMoi(0, 30);
                listItem[29].isUsedOnce = 0;
                Common.ds.UpdateUseItem(0, 30);
                // Dividing by 0.9 raises the stored move duration by about 11%, for example 0.45
                // to 0.5.
                Common.ds.UpdateSpeedBase(speed / 0.9f, 1);
            }
        }
    }

    int lanVuaNgat = 0;
    /// <summary>
    /// Sprite id for each lane index in TaoObjLan. Its 9 entries cap the number of lanes.
    /// </summary>
    int[] listImgIDLan = new int[] { 23, 24, 25, 26, 27, 28, 35, 37, 0 };

    public GameObject obj_Effect_BatTu;
    public GameObject obj_Effect_An_Item;
    public GameObject obj_Item_Energy;
    public GameObject obj_Item_BatTu;
    public tk2dSprite sprite_Item_Energy;
    public tk2dSpriteAnimator anim_Item_Energy;

    /// <summary>
    /// Sets both road sprites for stages 1 to 8. Any other stage leaves them unchanged.
    /// </summary>
    private void ChangeLaneColor(int stage)
    {
        switch (stage)
        {
            case 1:
                {
                    tkNenDuong.spriteId = 14;
                    tkMauDuong.spriteId = 147;
                }
                break;
            case 2:
                {
                    tkNenDuong.spriteId = 30;
                    tkMauDuong.spriteId = 139;
                }
                break;
            case 3:
                {
                    tkNenDuong.spriteId = 33;
                    tkMauDuong.spriteId = 136;
                }
                break;
            case 4:
                {
                    tkNenDuong.spriteId = 34;
                    tkMauDuong.spriteId = 138;
                }
                break;
            case 5:
                {
                    tkNenDuong.spriteId = 35;
                    tkMauDuong.spriteId = 135;
                }
                break;
            case 6:
                {
                    tkNenDuong.spriteId = 32;
                    tkMauDuong.spriteId = 140;
                }
                break;
            case 7:
                {
                    tkNenDuong.spriteId = 29;
                    tkMauDuong.spriteId = 137;
                }
                break;
            case 8:
                {
                    tkNenDuong.spriteId = 31;
                    tkMauDuong.spriteId = 127;
                }
                break;
        }
    }

    public GameObject nenDuong;
    private tk2dSprite tkNenDuong;

    public GameObject mauDuong;
    private tk2dSprite tkMauDuong;



}

/*
 * Moves one pooled vehicle sprite across a lane with DOTween. It either runs straight to the end
 * (Chay) or halts for one second at a randomly chosen stop line (ChayTamDung, then batDauHamDoi
 * and XeTamDung). The object's name sets the direction: "Xe" heads for local X -11 and uses the
 * forward overlays, while "Xe_2" heads for +11 and uses the mirrored ones. Before moving,
 * ThayDoiXe maps idXe to a tk2d clip, shows any text or Haha overlay for that id and dims vehicles
 * already captured. Every deactivation runs OnDisable, which moves the object from
 * Common.listOBJPhuongTienDangChay back to Common.listOBJPhuongTien.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
public class CON_XeScript : MonoBehaviour {

    /// <summary>
    /// Vehicle id. ThayDoiXe uses it to pick the clip and the overlays, and it is looked up by Id
    /// in Common.listPhuongTien for the captured tint.
    /// </summary>
    public int idXe;
    /// <summary>
    /// Duration in seconds of the uninterrupted run started by Chay; it does not depend on
    /// vanTocXe.
    /// </summary>
    public float tongThoiGianDi;

    private tk2dSprite tk2dXe;
    /// <summary>
    /// When true, Chay and ChayTamDung still play the sound and refresh the look but start no
    /// tween.
    /// </summary>
    public bool dangBatTinh=false;
    private tk2dSpriteAnimator animXe;
    private Renderer renXe;
    /// <summary>
    /// Speed in local units per second. Both legs of the stop-and-go run take distance divided by
    /// this value, so it has to be above zero to give a finite duration.
    /// </summary>
    public float vanTocXe;
    /// <summary>
    /// Local X of the chosen stop line. ChayTamDung writes it and XeTamDung reads it to time the
    /// second leg.
    /// </summary>
    protected float diemDung;
    private string nameAnim="Xe1";
    /// <summary>
    /// End point for an object named Xe. dichDen_2 is the end point for Xe_2, so the two travel in
    /// opposite directions.
    /// </summary>
    protected float dichDen = -11f;
    protected float dichDen_2 = 11f;
    /// <summary>
    /// Start X used only to time the first leg of ChayTamDung. A value that differs from the real
    /// position changes that leg's speed, not its end point.
    /// </summary>
    public float viTriXuatPhat;

    /// <summary>
    /// Latest tween started here. Tweens built with SetAutoKill(false) are not killed by DOTween
    /// when they complete.
    /// </summary>
    public Tween tween;
    private CON_PlayScript playScript;

    private Transform thisTransform;
    /// <summary>
    /// Lane owner; Chay reads its isHaveCVN flag before moving.
    /// </summary>
    public CON_LanScript cs_Parent;
    public bool chan=false;

    /// <summary>
    /// Text overlays and the Haha animation object. They are hidden in Awake and at every
    /// ThayDoiXe, then shown only for specific ids.
    /// </summary>
    public GameObject textSprite;
    private tk2dSprite tkTextSprite;

    public GameObject textSprite_2;
    private tk2dSprite tkTextSprite_2;

    public GameObject objHaha;
    private tk2dSpriteAnimator animHaha;
    // Use this for initialization
    void Awake()
    {
        // Awake expects these components on this object and the three overlay objects to be
        // assigned.
        animXe = GetComponent<tk2dSpriteAnimator>();
        renXe = GetComponent<Renderer>();
        tk2dXe = GetComponent<tk2dSprite>();

        tkTextSprite = textSprite.GetComponent<tk2dSprite>();
        tkTextSprite_2 = textSprite_2.GetComponent<tk2dSprite>();
        animHaha = objHaha.GetComponent<tk2dSpriteAnimator>();

        // An object tagged Play carrying CON_PlayScript must exist when this wakes; Update polls
        // its endGame flag.
        playScript = GameObject.FindWithTag("Play").GetComponent<CON_PlayScript>();

        // Overlays start hidden, so only the ids handled by the ChangeTextSprite methods ever show
        // them.
        textSprite.SetActive(false);
        textSprite_2.SetActive(false);
        objHaha.SetActive(false);

        thisTransform = transform;
    }

    // Update is called once per frame
    void Update()
    {
        // Runs each frame while endGame is set. It cancels a pending XeTamDung so the second leg
        // never starts, but does not stop a tween that is already running.
        if (playScript.endGame) {
            StopAllCoroutines();
        }
    }

    public void Chay()
    {
        // Sound and appearance are updated before the dangBatTinh and lane checks, so they happen
        // even when the vehicle does not move.
        CON_SoundVehicle.instance.PlaySoundBGVehicle();
        ThayDoiXe();
        if (!dangBatTinh)
        {
            // When the lane has isHaveCVN set, the vehicle is sent back to the pool at once
            // instead of running.
            if (cs_Parent.isHaveCVN == false)
            {
                if (gameObject.name == "Xe")
                {
                    // Linear move to the end over tongThoiGianDi seconds; XeChayXong deactivates
                    // the object on completion.
                    tween = transform.DOLocalMoveX(dichDen, tongThoiGianDi).SetEase(Ease.Linear).OnComplete(XeChayXong).SetAutoKill(false);
                }
                else if (gameObject.name == "Xe_2")
                {
                    tween = transform.DOLocalMoveX(dichDen_2, tongThoiGianDi).SetEase(Ease.Linear).OnComplete(XeChayXong).SetAutoKill(false);
                }
            }
            else {
                // Deactivation goes through OnDisable, and the next two calls clear any coroutine
                // or Invoke still scheduled on this component.
                thisTransform.gameObject.SetActive(false);
                StopAllCoroutines();
                CancelInvoke();
            }
        }
    }

    /// <summary>
    /// Two-leg run: the vehicle moves to a random stop line at vanTocXe, pauses, then continues.
    /// Unlike Chay, this method does not check cs_Parent.isHaveCVN.
    /// </summary>
    public void ChayTamDung(Vehicle _xe)
    {
        CON_SoundVehicle.instance.PlaySoundBGVehicle();
        ThayDoiXe();
        // LineDung returns 1 to 5, hence the -1 to index Const.arrLine from 0 to 4.
        int line = LineDung(_xe);
        diemDung = Const.arrLine[line-1];
        // Example: start 11, stop 3 and vanTocXe 4 give a distance of 8 and a 2-second first leg.
        // Mathf.Abs drops the sign, so either direction works.
        float f_ViTriXe = viTriXuatPhat - diemDung;
        if (!dangBatTinh)
        {
            // Reaching the stop line calls batDauHamDoi, which starts the pause.
            tween = transform.DOLocalMoveX(diemDung, Mathf.Abs(f_ViTriXe) / vanTocXe).SetEase(Ease.Linear).OnComplete(batDauHamDoi);
        }
    }

    /// <summary>
    /// Picks the stop line from one roll. lineA..lineE are read as rising cumulative percent
    /// bounds; a roll above lineE goes to the last line.
    /// </summary>
    private int LineDung(Vehicle _xe)
    {
        // The default of 5 covers any roll that fits no band.
        int line = 5;
        // Integer Random.Range excludes its maximum, so the roll is 1 to 99.
        int xacsuat = Random.Range(1,100);
        // The leading 0 makes the first band run from 0 to lineA.
        int[] arrLine = new int[]{ 0 , _xe.lineA , _xe.lineB , _xe.lineC , _xe.lineD , _xe.lineE };
        for (int i = 0; i < arrLine.Length - 1; i++) {
            if (arrLine[i] <= xacsuat && xacsuat <= arrLine[i + 1])
            {
                line = i + 1;
                break;
            }
        }
        return line;
    }

    protected void batDauHamDoi()
    {
        // StartCoroutine cannot run on an inactive object. The vehicle may have been deactivated,
        // for example by a LanXe trigger, while its first tween kept going.
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(XeTamDung());
        }
    }

    /// <summary>
    /// Pauses the clip for one second at the stop line, then sends the vehicle on to its end point
    /// at the same speed as the first leg.
    /// </summary>
    IEnumerator XeTamDung()
    {
        animXe.Pause();
        yield return new WaitForSeconds(1);
        animXe.Resume();
        if (gameObject.name == "Xe")
        {
            // Example: a stop at 3 heading to -11 is 14 units away, which at vanTocXe 4 takes 3.5
            // seconds.
            float km = diemDung - dichDen;
            tween = transform.DOLocalMoveX(dichDen, Mathf.Abs(km) / vanTocXe).SetEase(Ease.Linear).OnComplete(XeChayXong).SetAutoKill(false);
        }
        else if (gameObject.name == "Xe_2")
        {
            float km = diemDung - dichDen_2;
            tween = transform.DOLocalMoveX(dichDen_2, Mathf.Abs(km) / vanTocXe).SetEase(Ease.Linear).OnComplete(XeChayXong).SetAutoKill(false);
        }
    }

    /// <summary>
    /// OnComplete target of every leg that ends at the lane's end; deactivating hands the object
    /// back to the pool through OnDisable.
    /// </summary>
    public void XeChayXong()
    {
        gameObject.SetActive(false);
    }

    void OnDisable()
    {
        // Pool bookkeeping on each deactivation, whatever the cause: the object leaves the running
        // list and rejoins the available list.
        Common.listOBJPhuongTienDangChay.Remove(gameObject);
        Common.listOBJPhuongTien.Add(gameObject);
        StopCoroutine("XeTamDung");
    }

    /// <summary>
    /// Resets the overlays, shows those for idXe facing the way this object's name implies, picks
    /// the clip, applies the captured tint, then plays the clip.
    /// </summary>
    public void ThayDoiXe()
    {
        // Hidden first because the same pooled object may still show another id's overlays.
        textSprite.SetActive(false);
        textSprite_2.SetActive(false);
        objHaha.SetActive(false);
        if (gameObject.name == "Xe")
        {
            ChangeTextSprite(idXe);
        }
        else if (gameObject.name == "Xe_2")
        {
            ChangeTextSpriteNguocChieu(idXe);
        }

        // Clip mapping by id range: below 51 the id is used as is, 51 to 52 subtract 50, 53 to 102
        // subtract 52, and 103 and above subtract 102, except 105, which uses Xe25. Examples: id
        // 60 gives Xe8, id 52 gives Xe2 and id 104 gives Xe2.
        if (idXe < 51)
        {
            nameAnim = "Xe" + idXe;
        }
        else if (idXe <= 52 && idXe >= 51)
        {
            nameAnim = "Xe" + (idXe - 50);
        }
        else if (idXe > 52 && idXe < 103)
        {
            nameAnim = "Xe" + (idXe - 52);
        }
        else if (idXe >= 103)
        {
            if (idXe == 105)
            {
                nameAnim = "Xe25";
            }
            else {
                nameAnim = "Xe" + (idXe - 102);
            }
        }

        ThayMauXeDaChup();

        // A clip that is already playing is only resumed, which clears any pause; any other clip
        // is started with Play.
        if (animXe.IsPlaying(nameAnim))
        {
            animXe.Resume();
        }
        else
        {
            animXe.Play(nameAnim);
        }
    }

    public void SetLayer(int order) {
        // Sorting order counts up from a base of 7; for example, order 2 draws at 9, in front of
        // lower orders.
        renXe.sortingOrder = 7 + order;
    }

    //Thay doi mau xe da chup
    void ThayMauXeDaChup() {
        // IsCapture equal to 1 marks a captured vehicle; any other value keeps full opacity.
        if (Common.listPhuongTien.Find(x => x.Id == idXe).IsCapture == 1)
        {
            ThayXeMauXam(true);
        }
        else {
            ThayXeMauXam(false);
        }
    }
    /// <summary>
    /// Alpha is 180 of 255 (about 70%) for captured vehicles and 255 otherwise. Only the body and
    /// the first text overlay are tinted; textSprite_2 and the Haha object keep their colour.
    /// </summary>
    public void ThayXeMauXam(bool isXam) {
        if (isXam == true)
        {
            tk2dXe.color = new Color32(255, 255, 255, 180);
            tkTextSprite.color = new Color32(255, 255, 255, 180);
        }
        else {
            tk2dXe.color = new Color32(255, 255, 255, 255);
            tkTextSprite.color = new Color32(255, 255, 255, 255);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Touching a LanXe-tagged collider ends the run early, and OnDisable then updates the pool
        // lists.
        if (other.gameObject.CompareTag("LanXe"))
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Forward overlays for the Xe object; ids not listed show nothing because ThayDoiXe hid
    /// everything first. Each id from 71 to 101 repeats the setup of the id 52 lower (71/19,
    /// 84-86/32-34, 87/35, 90/38, 91/39, 101/49), matching the clip mapping that subtracts 52.
    /// </summary>
    public void ChangeTextSprite(int id) 
    {
        switch (id) 
        {
            case 19:
                objHaha.SetActive(true);
                animHaha.Play("Haha_2");
                objHaha.transform.localPosition = new Vector3(1.59f,1.32f,0);
                objHaha.transform.localRotation = Quaternion.Euler(0, 0, 0);
                break;
            // Ids 32 to 34 share one two-sprite layout, with the first sprite tilted 2 degrees.
            case 32:
                textSprite.SetActive(true);
                textSprite_2.SetActive(true);
                tkTextSprite.spriteId = 51;
                tkTextSprite_2.spriteId = 58;
                textSprite.transform.localPosition = new Vector3(1.47f, 0.67f, 0);
                textSprite.transform.localRotation = Quaternion.Euler(0, 0, 2);
                textSprite_2.transform.localPosition = new Vector3(1.88f, 1.19f, 0);
                textSprite_2.transform.localRotation = Quaternion.Euler(0, 0, 0);
                break;
            case 33:
                textSprite.SetActive(true);
                textSprite_2.SetActive(true);
                tkTextSprite.spriteId = 51;
                tkTextSprite_2.spriteId = 58;
                textSprite.transform.localPosition = new Vector3(1.47f, 0.67f, 0);
                textSprite.transform.localRotation = Quaternion.Euler(0, 0, 2);
                textSprite_2.transform.localPosition = new Vector3(1.88f, 1.19f, 0);
                textSprite_2.transform.localRotation = Quaternion.Euler(0, 0, 0);
                break;
            case 34:
                textSprite.SetActive(true);
                textSprite_2.SetActive(true);
                tkTextSprite.spriteId = 51;
                tkTextSprite_2.spriteId = 58;
                textSprite.transform.localPosition = new Vector3(1.47f, 0.67f, 0);
                textSprite.transform.localRotation = Quaternion.Euler(0, 0, 2);
                textSprite_2.transform.localPosition = new Vector3(1.88f, 1.19f, 0);
                textSprite_2.transform.localRotation = Quaternion.Euler(0, 0, 0);
                break;
            case 35:
                textSprite.SetActive(true);
                tkTextSprite.spriteId = 54;
                textSprite.transform.localPosition = new Vector3(1.16f, 0.52f, 0);
                textSprite.transform.localRotation = Quaternion.Euler(0, 0, 0);
                break;
            case 38:
                textSprite.SetActive(true);
                textSprite_2.SetActive(true);
                tkTextSprite.spriteId = 55;
                tkTextSprite_2.spriteId = 52;
                textSprite.transform.localPosition = new Vector3(2f, 0.52f, 0);
                textSprite.transform.localRotation = Quaternion.Euler(0, 0, 0);
                textSprite_2.transform.localPosition = new Vector3(2f, 1.3f, 0);
                textSprite_2.transform.localRotation = Quaternion.Euler(0, 0, 0);
                break;
            case 39:
                textSprite.SetActive(true);
                textSprite_2.SetActive(true);
                tkTextSprite.spriteId = 55;
                tkTextSprite_2.spriteId = 56;
                textSprite.transform.localPosition = new Vector3(2f, 0.52f, 0);
                textSprite.transform.localRotation = Quaternion.Euler(0, 0, 0);
                textSprite_2.transform.localPosition = new Vector3(2.02f, 1.31f, 0);
                textSprite_2.transform.localRotation = Quaternion.Euler(0, 0, 0);
                break;
            case 49:
                textSprite.SetActive(true);
                tkTextSprite.spriteId = 57;
                textSprite.transform.localPosition = new Vector3(1.48f, 0.93f, 0);
                textSprite.transform.localRotation = Quaternion.Euler(0, 0, 0);
                break;
            case 71:
                objHaha.SetActive(true);
                animHaha.Play("Haha_2");
                objHaha.transform.localPosition = new Vector3(1.59f, 1.32f, 0);
                objHaha.transform.localRotation = Quaternion.Euler(0, 0, 0);
                break;
            case 84:
                textSprite.SetActive(true);
                textSprite_2.SetActive(true);
                tkTextSprite.spriteId = 51;
                tkTextSprite_2.spriteId = 58;
                textSprite.transform.localPosition = new Vector3(1.47f, 0.67f, 0);
                textSprite.transform.localRotation = Quaternion.Euler(0, 0, 2);
                textSprite_2.transform.localPosition = new Vector3(1.88f, 1.19f, 0);
                textSprite_2.transform.localRotation = Quaternion.Euler(0, 0, 0);
                break;
            case 85:
                textSprite.SetActive(true);
                textSprite_2.SetActive(true);
                tkTextSprite.spriteId = 51;
                tkTextSprite_2.spriteId = 58;
                textSprite.transform.localPosition = new Vector3(1.47f, 0.67f, 0);
                textSprite.transform.localRotation = Quaternion.Euler(0, 0, 2);
                textSprite_2.transform.localPosition = new Vector3(1.88f, 1.19f, 0);
                textSprite_2.transform.localRotation = Quaternion.Euler(0, 0, 0);
                break;
            case 86:
                textSprite.SetActive(true);
                textSprite_2.SetActive(true);
                tkTextSprite.spriteId = 51;
                tkTextSprite_2.spriteId = 58;
                textSprite.transform.localPosition = new Vector3(1.47f, 0.67f, 0);
                textSprite.transform.localRotation = Quaternion.Euler(0, 0, 2);
                textSprite_2.transform.localPosition = new Vector3(1.88f, 1.19f, 0);
                textSprite_2.transform.localRotation = Quaternion.Euler(0, 0, 0);
                break;
            case 87:
                textSprite.SetActive(true);
                tkTextSprite.spriteId = 54;
                textSprite.transform.localPosition = new Vector3(1.16f, 0.52f, 0);
                textSprite.transform.localRotation = Quaternion.Euler(0, 0, 0);
                break;
            case 90:
                textSprite.SetActive(true);
                textSprite_2.SetActive(true);
                tkTextSprite.spriteId = 55;
                tkTextSprite_2.spriteId = 52;
                textSprite.transform.localPosition = new Vector3(2f, 0.52f, 0);
                textSprite.transform.localRotation = Quaternion.Euler(0, 0, 0);
                textSprite_2.transform.localPosition = new Vector3(2f, 1.3f, 0);
                textSprite_2.transform.localRotation = Quaternion.Euler(0, 0, 0);
                break;
            case 91:
                textSprite.SetActive(true);
                textSprite_2.SetActive(true);
                tkTextSprite.spriteId = 55;
                tkTextSprite_2.spriteId = 56;
                textSprite.transform.localPosition = new Vector3(2f, 0.52f, 0);
                textSprite.transform.localRotation = Quaternion.Euler(0,0,0);
                textSprite_2.transform.localPosition = new Vector3(2.02f, 1.31f, 0);
                textSprite_2.transform.localRotation = Quaternion.Euler(0, 0, 0);
                break;
            case 101:
                textSprite.SetActive(true);
                tkTextSprite.spriteId = 57;
                textSprite.transform.localPosition = new Vector3(1.48f, 0.93f, 0);
                textSprite.transform.localRotation = Quaternion.Euler(0, 0, 0);
                break;
        }
    }

    /// <summary>
    /// Mirrored overlays for the Xe_2 object, using the same ids as ChangeTextSprite. Each overlay
    /// is turned 180 degrees about Y, and the 2-degree tilt becomes 358, which is -2. Ids 19 and 71
    /// play Haha instead of Haha_2, ids 49 and 101 use sprite 53 instead of 57, ids 39 and 91 tilt
    /// the second sprite to 345, and a few offsets differ slightly.
    /// </summary>
    public void ChangeTextSpriteNguocChieu(int id) 
    {
        switch (id)
        {
            case 19:
                objHaha.SetActive(true);
                animHaha.Play("Haha");
                objHaha.transform.localPosition = new Vector3(1.59f, 1.32f, 0);
                // A Y rotation of 180 flips the overlay to face the opposite travel direction.
                objHaha.transform.localRotation = Quaternion.Euler(0, 180, 0);
                break;
            case 32:
                textSprite.SetActive(true);
                textSprite_2.SetActive(true);
                tkTextSprite.spriteId = 51;
                tkTextSprite_2.spriteId = 58;
                textSprite.transform.localPosition = new Vector3(1.47f, 0.67f, 0);
                textSprite.transform.localRotation = Quaternion.Euler(0, 180, 358);
                textSprite_2.transform.localPosition = new Vector3(1.88f, 1.19f, 0);
                textSprite_2.transform.localRotation = Quaternion.Euler(0, 180, 0);
                break;
            case 33:
                textSprite.SetActive(true);
                textSprite_2.SetActive(true);
                tkTextSprite.spriteId = 51;
                tkTextSprite_2.spriteId = 58;
                textSprite.transform.localPosition = new Vector3(1.47f, 0.67f, 0);
                textSprite.transform.localRotation = Quaternion.Euler(0, 180, 358);
                textSprite_2.transform.localPosition = new Vector3(1.88f, 1.19f, 0);
                textSprite_2.transform.localRotation = Quaternion.Euler(0, 180, 0);
                break;
            case 34:
                textSprite.SetActive(true);
                textSprite_2.SetActive(true);
                tkTextSprite.spriteId = 51;
                tkTextSprite_2.spriteId = 58;
                textSprite.transform.localPosition = new Vector3(1.47f, 0.67f, 0);
                textSprite.transform.localRotation = Quaternion.Euler(0, 180, 358);
                textSprite_2.transform.localPosition = new Vector3(1.88f, 1.19f, 0);
                textSprite_2.transform.localRotation = Quaternion.Euler(0, 180, 0);
                break;
            case 35:
                textSprite.SetActive(true);
                tkTextSprite.spriteId = 54;
                textSprite.transform.localPosition = new Vector3(1.16f, 0.52f, 0);
                textSprite.transform.localRotation = Quaternion.Euler(0, 180, 0);
                break;
            case 38:
                textSprite.SetActive(true);
                textSprite_2.SetActive(true);
                tkTextSprite.spriteId = 55;
                tkTextSprite_2.spriteId = 52;
                textSprite.transform.localPosition = new Vector3(2f, 0.52f, 0);
                textSprite.transform.localRotation = Quaternion.Euler(0, 180, 0);
                textSprite_2.transform.localPosition = new Vector3(1.98f, 1.3f, 0);
                textSprite_2.transform.localRotation = Quaternion.Euler(0, 180, 0);
                break;
            case 39:
                textSprite.SetActive(true);
                textSprite_2.SetActive(true);
                tkTextSprite.spriteId = 55;
                tkTextSprite_2.spriteId = 56;
                textSprite.transform.localPosition = new Vector3(2f, 0.52f, 0);
                textSprite.transform.localRotation = Quaternion.Euler(0, 180, 0);
                textSprite_2.transform.localPosition = new Vector3(2f, 1.3f, 0);
                textSprite_2.transform.localRotation = Quaternion.Euler(0, 180, 345);
                break;
            case 49:
                textSprite.SetActive(true);
                tkTextSprite.spriteId = 53;
                textSprite.transform.localPosition = new Vector3(1.48f, 0.94f, 0);
                textSprite.transform.localRotation = Quaternion.Euler(0, 180, 0);
                break;
            case 71:
                objHaha.SetActive(true);
                animHaha.Play("Haha");
                objHaha.transform.localPosition = new Vector3(1.59f, 1.32f, 0);
                objHaha.transform.localRotation = Quaternion.Euler(0, 180, 0);
                break;
            case 84:
                textSprite.SetActive(true);
                textSprite_2.SetActive(true);
                tkTextSprite.spriteId = 51;
                tkTextSprite_2.spriteId = 58;
                textSprite.transform.localPosition = new Vector3(1.47f, 0.67f, 0);
                textSprite.transform.localRotation = Quaternion.Euler(0, 180, 358);
                textSprite_2.transform.localPosition = new Vector3(1.88f, 1.19f, 0);
                textSprite_2.transform.localRotation = Quaternion.Euler(0, 180, 0);
                break;
            case 85:
                textSprite.SetActive(true);
                textSprite_2.SetActive(true);
                tkTextSprite.spriteId = 51;
                tkTextSprite_2.spriteId = 58;
                textSprite.transform.localPosition = new Vector3(1.47f, 0.67f, 0);
                textSprite.transform.localRotation = Quaternion.Euler(0, 180, 358);
                textSprite_2.transform.localPosition = new Vector3(1.88f, 1.19f, 0);
                textSprite_2.transform.localRotation = Quaternion.Euler(0, 180, 0);
                break;
            case 86:
                textSprite.SetActive(true);
                textSprite_2.SetActive(true);
                tkTextSprite.spriteId = 51;
                tkTextSprite_2.spriteId = 58;
                textSprite.transform.localPosition = new Vector3(1.47f, 0.67f, 0);
                textSprite.transform.localRotation = Quaternion.Euler(0, 180, 358);
                textSprite_2.transform.localPosition = new Vector3(1.88f, 1.19f, 0);
                textSprite_2.transform.localRotation = Quaternion.Euler(0, 180, 0);
                break;
            case 87:
                textSprite.SetActive(true);
                tkTextSprite.spriteId = 54;
                textSprite.transform.localPosition = new Vector3(1.16f, 0.52f, 0);
                textSprite.transform.localRotation = Quaternion.Euler(0, 180, 0);
                break;
            case 90:
                textSprite.SetActive(true);
                textSprite_2.SetActive(true);
                tkTextSprite.spriteId = 55;
                tkTextSprite_2.spriteId = 52;
                textSprite.transform.localPosition = new Vector3(2f, 0.52f, 0);
                textSprite.transform.localRotation = Quaternion.Euler(0, 180, 0);
                textSprite_2.transform.localPosition = new Vector3(1.98f, 1.3f, 0);
                textSprite_2.transform.localRotation = Quaternion.Euler(0, 180, 0);
                break;
            case 91:
                textSprite.SetActive(true);
                textSprite_2.SetActive(true);
                tkTextSprite.spriteId = 55;
                tkTextSprite_2.spriteId = 56;
                textSprite.transform.localPosition = new Vector3(2f, 0.52f, 0);
                textSprite.transform.localRotation = Quaternion.Euler(0, 180, 0);
                textSprite_2.transform.localPosition = new Vector3(2f, 1.3f, 0);
                textSprite_2.transform.localRotation = Quaternion.Euler(0, 180, 345);
                break;
            case 101:
                textSprite.SetActive(true);
                tkTextSprite.spriteId = 53;
                textSprite.transform.localPosition = new Vector3(1.48f, 0.94f, 0);
                textSprite.transform.localRotation = Quaternion.Euler(0, 180, 0);
                break;
        }
    }
}

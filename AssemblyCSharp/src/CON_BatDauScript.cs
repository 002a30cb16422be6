/*
 * Shows the intro before a stage: it sets a place-name sprite and a "Stage NN" label from
 * Common.stage, then steps a 0.5-second countdown through four display objects with a sound at
 * each step. On the fifth step it opens touch input, starts the stage's background sound, sets
 * Common.startGame, calls GiamLuc on the energy script and hides its own GameObject, so play
 * begins about 2.5 seconds after Start.
 */
using UnityEngine;
using System.Collections;

public class CON_BatDauScript : MonoBehaviour {

    /// <summary>
    /// Sprite ids passed to SetSprite; which stage gets which id is decided in HienThiTenDiaDanh,
    /// not by the order of these values.
    /// </summary>
    private const int ID_TK2D_DIADANH_HANOI = 29;
    private const int ID_TK2D_DIADANH_HUE = 30;
    private const int ID_TK2D_DIADANH_HCM = 31;
    private const int ID_TK2D_DIADANH_PHUQUOC = 32;
    private const int ID_TK2D_DIADANH_TAYNGUYEN = 143;
    private const int ID_TK2D_DIADANH_SAPA = 144;
    private const int ID_TK2D_DIADANH_HALONG = 146;
    private const int ID_TK2D_DIADANH_DANANG = 145;

    public TextMesh textTenStage;
    public tk2dSprite imgTenDiaDanh;
    public CON_EnergyScript energyScript;
    public GameObject demSo1;
    public GameObject demSo2;
    public GameObject demSo3;
    public GameObject demSoGo;
    /// <summary>
    /// Countdown step counter; it is only ever incremented, so the sequence runs once per Start.
    /// </summary>
    int count;
    void Start()
    {
        HienThiTenDiaDanh(Common.stage);
        StartCoroutine(WaitanimDemSo());
    }
    public void HienStateDone()
    {
    }
    /// <summary>
    /// Each run waits 0.5 s and advances count. Steps 1 to 4 each start a fresh copy before
    /// changing the display, so the steps chain at 0.5 s intervals. Step 5 starts no copy, which
    /// ends the chain.
    /// </summary>
    IEnumerator WaitanimDemSo()
    {
        yield return new WaitForSeconds(0.5f);
        count++;
        if (count == 1)
        {
            StartCoroutine(WaitanimDemSo());
            CON_Sound.instance.PlaySoundSE321();
            demSo1.SetActive(true);
        }
        else if (count == 2)
        {
            StartCoroutine(WaitanimDemSo());
            CON_Sound.instance.PlaySoundSE321();
            demSo1.SetActive(false);
            demSo2.SetActive(true);
        }
        else if (count == 3)
        {
            StartCoroutine(WaitanimDemSo());
            CON_Sound.instance.PlaySoundSE321();
            demSo2.SetActive(false);
            demSo3.SetActive(true);
        }
        else if (count == 4)
        {
            StartCoroutine(WaitanimDemSo());
            CON_Sound.instance.PlaySoundSEGo();
            demSo3.SetActive(false);
            demSoGo.SetActive(true);
        }
        else if (count == 5)
        {
            // Input and the game-start flag are released only here, after the Go object has been
            // shown for 0.5 s.
            CON_PlayScript.canTouch = true;
            CON_PlayScript.canTouchBtnPause = true;
            PhatAmThanhDiaDanh(Common.stage);
            Common.startGame = true;
            energyScript.GiamLuc();
            gameObject.SetActive(false);
        }
    }
    //Hien thi ten dia danh cua tung Stage.
    void HienThiTenDiaDanh(int stage)
    {
        // Stage 3 maps to the PHUQUOC id and stage 4 to HCM. Any stage outside 1 to 7, including
        // 8, zero or negative, falls to the DANANG id.
        if (stage == 1)
        {
            imgTenDiaDanh.SetSprite(ID_TK2D_DIADANH_HANOI);
        }
        else if (stage == 2)
        {
            imgTenDiaDanh.SetSprite(ID_TK2D_DIADANH_HUE);
        }
        else if (stage == 3)
        {
            imgTenDiaDanh.SetSprite(ID_TK2D_DIADANH_PHUQUOC);
        }
        else if (stage == 4)
        {
            imgTenDiaDanh.SetSprite(ID_TK2D_DIADANH_HCM);
        }
        else if (stage == 5)
        {
            imgTenDiaDanh.SetSprite(ID_TK2D_DIADANH_TAYNGUYEN);
        }
        else if (stage == 6)
        {
            imgTenDiaDanh.SetSprite(ID_TK2D_DIADANH_SAPA);
        }
        else if (stage == 7)
        {
            imgTenDiaDanh.SetSprite(ID_TK2D_DIADANH_HALONG);
        }
        else
        {
            imgTenDiaDanh.SetSprite(ID_TK2D_DIADANH_DANANG);
        }
        // The "00" format pads to two digits: stage 3 gives "Stage 03", stage 12 gives "Stage 12".
        textTenStage.text = "Stage " + stage.ToString("00");
    }


    /// <summary>
    /// Passes the stage number straight through for stages 1 to 8; any other stage starts no
    /// background sound.
    /// </summary>
    void PhatAmThanhDiaDanh(int stage)
    {
        if (stage == 1)
        {
            CON_SoundPlay.instance.PlaySoundBGPlay(1);
        }
        else if (stage == 2)
        {
            CON_SoundPlay.instance.PlaySoundBGPlay(2);
        }
        else if (stage == 3)
        {
            CON_SoundPlay.instance.PlaySoundBGPlay(3);
        }
        else if (stage == 4)
        {
            CON_SoundPlay.instance.PlaySoundBGPlay(4);
        }
        else if (stage == 5)
        {
            CON_SoundPlay.instance.PlaySoundBGPlay(5);
        }
        else if (stage == 6)
        {
            CON_SoundPlay.instance.PlaySoundBGPlay(6);
        }
        else if (stage == 7)
        {
            CON_SoundPlay.instance.PlaySoundBGPlay(7);
        }
        else if (stage == 8)
        {
            CON_SoundPlay.instance.PlaySoundBGPlay(8);
        }
    }
}

/*
 * Runs a timed overlay whose time counts down from the table's Heal value, both on its own and
 * faster with taps. OnEnable pauses the background sound, plays its own sound after 0.5 s and
 * animates the panel in. After 1.6 s GiamTuDong starts ticking. Whichever of GiamTuDong or
 * TouchGiam first finds the time already at zero restores the player's rotation, movement and
 * touch, clears Common.isBatTinh, hides the overlay and swaps the sounds back.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class CON_BatTinhScript : MonoBehaviour {

    public TextMesh textTime;
    float totalTime;
    public GameObject nguoiChoi;
    public Transform transNenDo;
    public Transform transImgTextDamge;
    public Transform transImgTextTime;
    public Transform transImgTextTap;
    public Transform transNgonTay;
    public CON_PlayScript playScript;
	void Awake () 
    {
	}
    void OnEnable()
    {
		CON_SoundPlay.instance.PauseSoundBGPlay();
		StartCoroutine("ChayAmThanh");
        totalTime = Common.ds.GetTableBase().Heal;
        transNenDo.localScale = Vector2.zero;
        transNenDo.DOScale(1, 0.75f).SetEase(Ease.InOutBack);

        transImgTextDamge.localPosition = new Vector2(0, 8);
        transImgTextDamge.DOLocalMoveY(1, 0.3f).SetDelay(0.6f);
        transImgTextTime.localPosition = new Vector2(-7, -0.4f);
        transImgTextTime.DOLocalMoveX(0, 0.2f).SetDelay(1f);
        transImgTextTap.localPosition = new Vector2(-7, -1.1f);
        transImgTextTap.DOLocalMoveX(0, 0.2f).SetDelay(1.1f);

        // Kills the finger's earlier tweens first, since its looping tween never ends by itself
        // and would stack on each enable.
        DOTween.Kill(transNgonTay);
        transNgonTay.localPosition = new Vector2(0, -9f);
        transNgonTay.DOLocalMoveY(-3.1f, 0.15f).SetDelay(1.3f);
        // Starts after the first move ends and loops from -3.1 to -3 without end.
        transNgonTay.DOLocalMoveY(-3, 0.25f).SetLoops(-1).SetDelay(1.45f);
        textTime.text = totalTime.ToString("0.00");
        // Every 0.01 s the time drops by 0.01, so it counts down at about one unit per second.
        InvokeRepeating("GiamTuDong", 1.6f, 0.01f);
    }
	IEnumerator ChayAmThanh()
	{
		yield return new WaitForSeconds(0.5f);
		CON_SoundBatTinh.instance.PlaySoundBatTinh();
	}
    void GiamTuDong()
    {
        // Reaching zero only clamps the time and shows 0.00. The cleanup runs on the next call
        // that finds the time at zero, so a tap that zeroes it ends the overlay on the following
        // tick.
        if (totalTime > 0)
        {
            totalTime -= 0.01f;
            if (totalTime <= 0)
            {
                totalTime = 0;
            }
            textTime.text = totalTime.ToString("0.00");
        }
        else
        {
            totalTime = 0;
            textTime.text = totalTime.ToString("0.00");
            CancelInvoke("GiamTuDong");
            Common.isBatTinh = false;
            gameObject.SetActive(false);
            nguoiChoi.transform.DOLocalRotate(new Vector3(0, 0, 0), 0.15f);
            playScript.DungDiChuyenNguoiChoiKhiVaCham(false);
            // Touch is re-enabled only if the player is not still moving.
            if (!playScript.dangDiChuyen)
            {
                CON_PlayScript.canTouch = true;
            }
            gameObject.SetActive(false);
            CON_SoundBatTinh.instance.StopSoundBatTinh();
            CON_SoundPlay.instance.ResumeSoundBGPlay();
        }
    }
    public void TouchGiam()
    {
        if (totalTime > 0)
        {
            // A tap takes 0.1, ten ticks' worth: from 1.00, ten taps reach zero.
            totalTime -= 0.1f;
            if (totalTime <= 0)
            {
                totalTime = 0;
            }
            textTime.text = totalTime.ToString("0.00");
            // Pulses the panel to 0.9 and back; NenDoDone then sets the scale to exactly 1, so
            // overlapping pulses from rapid taps leave no leftover scale.
            transNenDo.DOScale(0.9f, 0.1f).SetLoops(2, LoopType.Yoyo).OnComplete(NenDoDone);
        }
        else
        {
            totalTime = 0;
            textTime.text = totalTime.ToString("0.00");
            CancelInvoke("GiamTuDong");
            Common.isBatTinh = false;
            // Unlike the tick path, the tap path also calls NCDungIm on the play script.
            playScript.NCDungIm();
            nguoiChoi.transform.DOLocalRotate(new Vector3(0, 0, 0), 0.15f);
            playScript.DungDiChuyenNguoiChoiKhiVaCham(false);
            if (!playScript.dangDiChuyen)
            {
                CON_PlayScript.canTouch = true;
            }
            gameObject.SetActive(false);
            CON_SoundBatTinh.instance.StopSoundBatTinh();
            CON_SoundPlay.instance.ResumeSoundBGPlay();
        }
    }
    void NenDoDone()
    {
        transNenDo.localScale = Vector2.one;
    }
}

/*
 * Drives an ad-viewing panel that grants flowers (canhHoa) when an ad finishes. Awake slides the
 * panel elements into place, reads energy, flower count and an ad-view counter from Common.ds,
 * then advances that counter; when it reaches 4 the panel offers 10 flowers instead of 5. A touch
 * on buttonAds shows a Unity Ads video if one is ready, and HandleShowResult adds the reward, caps
 * it at 999 and saves the flower count and counter through Common.ds. Touches are gated by
 * resultScript.canTouch, which stays false while an ad or the no-ads notice is up.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class CON_UnityAdsScript : MonoBehaviour
{   
	public GameObject       buttonAds;
	public GameObject       chance;
	public GameObject       canhHoa_05;
	public GameObject       canhHoa_10;
	public GameObject       noAds;

	public TextMesh         textEnergy;
	public TextMesh         textSoLuongHoa;
	public TextMesh         textPlus;
	
	private int             dem;
	private int             soHoa;
	private int             soEnergy;

	private tk2dSpriteAnimator tkCanhHoa_05;
	private tk2dSpriteAnimator tkCanhHoa_10;
	
	public bool             canTouch;

	public CON_ResultScript resultScript;

	void Awake ()
	{
		chance.SetActive(false);
		canTouch        = true;
		tkCanhHoa_05 = canhHoa_05.GetComponent <tk2dSpriteAnimator>();
		tkCanhHoa_10 = canhHoa_10.GetComponent <tk2dSpriteAnimator>();
		textPlus.gameObject.SetActive(false);

		StartCoroutine("AnimMoveBegin");
		// LoadDem must run after LoadData because it increments the dem value that LoadData has
		// just read.
		LoadData();
		LoadDem();
	}
	
	void Start ()
	{
		StartShowCanhHoa();
	}

	public void LoadData()
	{
		Common.energy 		= Common.ds.GetTableBase().Energy;
		Common.canhHoa		= Common.ds.GetTableBase().Flower;
		Common.demXemQuangCao 		= Common.ds.GetTableBase().ViewAds;

		soEnergy = Common.energy;
		// The "000" format pads to three digits, so energy 7 shows as "ENERGY  007".
		textEnergy.text 		= "ENERGY  " + soEnergy.ToString("000");

		dem				= Common.demXemQuangCao;

		soHoa				= Common.canhHoa;
		
		// Only the local working copy is capped; Common.canhHoa keeps the stored value.
		if(soHoa>999)
		{
			soHoa = 999;
		}
		
		textSoLuongHoa.text = soHoa.ToString();
	}
	
	public void LoadDem()
	{
		// Traced: a stored 3 becomes 4 and shows chance with the 10-flower icon; a stored 4
		// becomes 5, which resets to 0 and shows the 5-flower icon.
		dem++;
		if(dem==5)
		{
			canhHoa_05.SetActive(true);
			canhHoa_10.SetActive(false);
			dem = 0;
		}
		else if(dem==4)
		{
			chance.SetActive(true);
			canhHoa_05.SetActive(false);
			canhHoa_10.SetActive(true);
		}
		else if(dem!=5 || dem!=4)
		{
			canhHoa_05.SetActive(true);
			canhHoa_10.SetActive(false);
		}
		
		// Saving the counter lets the next LoadDem continue from this value.
		Common.ds.UpdateViewAds(dem, 1);
		
	}

	public void StartShowCanhHoa()
	{
		// After 2 s, and then every 10 s, ShowCanhHoa plays the visible flower animation every 0.1
		// s for 5 s until StopShowCanhHoa cancels it.
		InvokeRepeating("ShowCanhHoa", 2, 10);
	}

	public void StopShowCanhHoa()
	{
		CancelInvoke("RunAnimCanhHoa");
	}

	public void ShowCanhHoa()
	{
		InvokeRepeating("RunAnimCanhHoa", 0,0.1f);
		Invoke("StopShowCanhHoa", 5);
	}

	private void RunAnimCanhHoa()
	{
		if(canhHoa_05.activeSelf)
		{
			tkCanhHoa_05.Play();
		}
		else if(canhHoa_10.activeSelf)
		{
			tkCanhHoa_10.Play();
		}
	}
	
	void OnEnable		 ()
	{
		EasyTouch.On_TouchUp += On_TouchUp;
	}
	
	void OnDisable		 ()
	{
		UnsubscribeEvent();
	}
	
	void OnDestroy		 ()
	{
		UnsubscribeEvent();
	}
	
	void UnsubscribeEvent()
	{
		EasyTouch.On_TouchUp -= On_TouchUp;
	}
	
	public void On_TouchUp (Gesture gesture)
	{
		if(!Common.isShowDebug)
		{
			if(gesture.pickedObject == buttonAds)
			{
				// Clearing the shared flag blocks further touches until the ad callback or HideAds
				// sets it back to true.
				if(resultScript.canTouch)
				{
					resultScript.canTouch = false;
					CON_Sound.instance.PlaySoundButtonClickOK();
					if (UnityEngine.Advertisements.Advertisement.IsReady())
			        {
			            UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions();
			            options.resultCallback = HandleShowResult;
			 
			            UnityEngine.Advertisements.Advertisement.Show(null, options);
			        }
			        else
			        {
						// This check stops a repeated touch from starting a second HideAds while
						// the notice is already shown.
						if(!noAds.activeInHierarchy)
						{
							noAds.SetActive(true);
							StartCoroutine(HideAds());
						}
			        }
				}
			}
		}

	}
	
	IEnumerator HideAds()
	{
		yield return new WaitForSeconds(2);
		resultScript.canTouch = true;
		noAds.SetActive(false);
	}
	
	void HandleShowResult (UnityEngine.Advertisements.ShowResult result)
	{
		switch (result)
		{
		case UnityEngine.Advertisements.ShowResult.Finished:
				resultScript.canTouch = true;
				CON_Sound.instance.PlaySoundButtonClickOK();
				// dem is 4 only when LoadDem left it there, so this is the 10-flower view; paying
				// it out resets the cycle to 0.
				if(dem==4)
				{
					dem 			= 0;
					chance.SetActive(false);
					soHoa     = soHoa+10;
					textPlus.text = "+ 10";
				}
				else
				{
					soHoa     = soHoa+5;
					textPlus.text = "+ 5";
				}
				canhHoa_05.SetActive(true);
				canhHoa_10.SetActive(false);
				
				if(soHoa>999)
				{
					soHoa = 999;
				}
				
				textPlus.transform.localPosition = new Vector3(-1.95f, 3.5f, 0);
				textPlus.gameObject.SetActive(true);
				
				// The flower count text is updated only in TextMoveDone, after the "+" label has
				// risen 1.25 units over 1.5 s.
				textPlus.transform.DOLocalMoveY(textPlus.transform.localPosition.y + 1.25f,1.5f).OnComplete(TextMoveDone);
				textPlus.transform.GetComponent<DOTweenAnimation>().DORestart();
				
				Common.ds.UpdateCanhSen(soHoa, 1);
				Common.ds.UpdateViewAds(dem, 1);
				
				break;
				
		// A skipped or failed ad only re-enables touch and gives no reward.
		case UnityEngine.Advertisements.ShowResult.Skipped:
				resultScript.canTouch = true;
        		break;
				
        case UnityEngine.Advertisements.ShowResult.Failed:
        		resultScript.canTouch = true;
                break;
                
        default:
                break;
        }
	}
	
	private void TextMoveDone()
	{
		textPlus.gameObject.SetActive(false);
		textSoLuongHoa.text = soHoa.ToString();
	}
	
	public IEnumerator AnimMoveX(GameObject game, float to, float time)
	{
		Tween myTween = game.transform.DOMoveX(to, time);
		yield return myTween.WaitForCompletion();
	}
	
	public IEnumerator AnimMoveBegin()
	{
		// This flag belongs to this script; On_TouchUp checks resultScript.canTouch instead.
		canTouch = false;
		StartCoroutine(AnimMoveX(textEnergy.gameObject,		1.0f, 	Const.MOVE_SPEED_2));
		StartCoroutine(AnimMoveX(textSoLuongHoa.gameObject,	-1.95f,	Const.MOVE_SPEED_2));
		StartCoroutine(AnimMoveX(buttonAds,-0.18f,	Const.MOVE_SPEED_2));
		StartCoroutine(AnimMoveX(chance,0.0f,	Const.MOVE_SPEED_2));
		StartCoroutine(AnimMoveX(canhHoa_05,0.0f,	Const.MOVE_SPEED_2));
		StartCoroutine(AnimMoveX(canhHoa_10,0.0f,	Const.MOVE_SPEED_2));
		StartCoroutine(AnimMoveX(textPlus.gameObject,0.0f,	Const.MOVE_SPEED_2));
		// The 1.5 s wait covers the slide-in before AnimMoveDone sets canTouch back to true.
		yield return new WaitForSeconds(1.5f);
		StartCoroutine("AnimMoveDone");
	}
	
	public IEnumerator AnimMoveDone()
	{
		canTouch = true;
		yield return new WaitForSeconds(0.2f);
	}
}

/*
 * Runs a basket egg-recolouring stage with a single grid. Start shows the basket indicator,
 * applies the first shine sprite and slides the belts in. MoveInGrid opens the grid.
 * OnClickGridBtn stores the picked sprite, unlocks the switch and locks the basket button.
 * OnClickSwitcher puts that sprite on every basket and restarts the basket animators, then 5 s
 * later unlocks the basket button and shows the next button.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class Factory5Manager : MonoBehaviour {
	public GameObject _Bsk_Btn;
	public GameObject _Switch_Btn;
	public GameObject _Grid;
	public GameObject _BskInd;
	public GameObject _SwitchHand;
	public GameObject[] _BaskitHandler;
	public Sprite _Stwicher1;
	public Sprite _Stwicher2;
	private Sprite _TempSprt;
	public GameObject _NextBtn;

	public GameObject[] _MoveBelt;

	/// <summary>
	/// 1-based index into _EggShine; the value 1 selects _EggShine[0].
	/// </summary>
	private int _SelectedShine=1;
	public Sprite[] _EggShine;
	private Sprite _ShineSprt;

	void Start(){
		_BskInd.SetActive (true);
		_ShineSprt = _EggShine [_SelectedShine - 1];
		SetShine ();
		CheckSound ();
		_MoveBelt[0].transform.DOLocalMoveX (0, 2);
		// Belt 0 ends at local x 0 and belts 1 to 4 at -0.07, so _MoveBelt needs at least five
		// entries.
		_MoveBelt[1].transform.DOLocalMoveX (-0.07f, 2);
		_MoveBelt[2].transform.DOLocalMoveX (-0.07f, 2);
		_MoveBelt[3].transform.DOLocalMoveX (-0.07f, 2);
		_MoveBelt[4].transform.DOLocalMoveX (-0.07f, 2);
	}

	void SetShine(){
		for (int i = 0; i < _BaskitHandler.Length; i++) {
			// Children 2 to 5 of each basket each hold a renderer in their first child, so every
			// basket needs at least six children.
			for (int j = 2; j < 6; j++) {
				_BaskitHandler [i].transform.GetChild (j).transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite = _ShineSprt;
			}
		}
	}

	IEnumerator OnClickSwitcher(){
		ParticlePlay ("BtnPart1");
		SoundPlay ("ClickSound");
		_SwitchHand.SetActive (false);
		_Switch_Btn.GetComponent<tk2dButton> ().enabled = false;
		MoveOutGrid ();
		yield return new WaitForSeconds (0.2f);
		_Switch_Btn.GetComponent<SpriteRenderer> ().sprite = _Stwicher2;
		for (int i = 0; i < _BaskitHandler.Length; i++) {
			// Child 0 of each basket shows the chosen egg sprite. Enabling and rebinding the
			// Animator replays its animation from the default state on each switch.
			_BaskitHandler [i].transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite = _TempSprt;
			_BaskitHandler [i].GetComponent<Animator> ().enabled = true;
			_BaskitHandler [i].GetComponent<Animator> ().Rebind ();
		}
		yield return new WaitForSeconds (5f);
		_Bsk_Btn.GetComponent<tk2dButton> ().enabled = true;
		_Switch_Btn.GetComponent<SpriteRenderer> ().sprite = _Stwicher1;
		_NextBtn.SetActive (true);
		for (int i = 1; i < 5; i++) {
			ParticlePlay ("Part" + i);
		}
		yield return new WaitForSeconds (0.1f);
		SoundPlay ("Sound" + Random.Range (1, 9));
		ParticlePlay ("LevelComplPart");
	}
	void MoveInGrid(){
		_BskInd.SetActive (false);
		iTween.MoveTo(_Grid,iTween.Hash("position",new Vector3(251.3f,-21,0),"easeType",iTween.EaseType.linear,"islocal",true,"time",0.5f,"loopType",iTween.LoopType.none));

		ParticlePlay ("BtnPart2");
		SoundPlay ("ClickSound");
	}
	void MoveOutGrid(){
		iTween.MoveTo(_Grid,iTween.Hash("position",new Vector3(421,-21,0),"easeType",iTween.EaseType.linear,"islocal",true,"time",0.5f,"loopType",iTween.LoopType.none));
	}
	public void OnClickGridBtn(Image _RefImg){
		_TempSprt = _RefImg.sprite;
		_Switch_Btn.GetComponent<tk2dButton> ().enabled = true;
		_SwitchHand.SetActive (true);
		// Locks the basket button until OnClickSwitcher finishes, so the grid can't be reopened
		// mid-switch.
		_Bsk_Btn.GetComponent<tk2dButton> ().enabled = false;
		SoundPlay ("ClickSound");
		MoveOutGrid ();
	}
	void SoundPlay( string _SoundName){
		if (GameObject.Find (_SoundName) && GameObject.Find (_SoundName).GetComponent<AudioSource> ()) {
			GameObject.Find (_SoundName).GetComponent<AudioSource> ().Play ();
		}
	}
	void ParticlePlay( string _PartName){
		if (GameObject.Find (_PartName) && GameObject.Find (_PartName).GetComponent<ParticleSystem> ()) {
			GameObject.Find (_PartName).GetComponent<ParticleSystem> ().Play ();
		}
	}
	void CheckSound(){
		if (PlayerPrefs.GetInt ("SoundOff") == 1) {
			AudioSource[] _Sounds = FindObjectsOfType<AudioSource> ();
			for (int i = 0; i < _Sounds.Length; i++) {
				_Sounds [i].enabled = false;
			}
		} else {
			AudioSource[] _Sounds = FindObjectsOfType<AudioSource> ();
			for (int i = 0; i < _Sounds.Length; i++) {
				_Sounds [i].enabled = true;
			}
		}
	}
}

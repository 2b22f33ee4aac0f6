/*
 * Runs an egg-recolouring stage. After the intro, StartScene unlocks the basket button. OpenPopUp
 * shows a choice popup, and OnClickPopBtn slides in the grid for the chosen option. OnClickGridBtn
 * stores the picked sprite and unlocks the switch. OnClickSwitcher cross-fades four egg images to
 * that sprite, and after it finishes the basket button is unlocked again, so the cycle can repeat.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class Factory4Manager : MonoBehaviour {

	public GameObject[] _EggImgs;
	public GameObject[] _Grid;
	public GameObject _PopUp;
	public GameObject _BaskitBtn;
	public GameObject _SwitchBtn;
	public GameObject _BaskitHand;
	public GameObject _SwitcherHand;

	public Sprite _Stwicher1;
	public Sprite _Stwicher2;
	/// <summary>
	/// Sprite chosen in OnClickGridBtn. The switch button is only enabled there, so it is set
	/// before OnClickSwitcher reads it.
	/// </summary>
	private Sprite _TempSprt;

	public GameObject[] _EggSparkAnim;
	public SpriteRenderer[] _OldImge;
	public SpriteRenderer[] _NewImg;

	public GameObject _NextBtn;
	public GameObject _InstructionBunny;

	public GameObject _MoveBelt;
	public GameObject _MoveBeltItem;

	void Start(){
		CheckSound ();
		StartCoroutine (StartScene ());
		_MoveBelt.transform.DOLocalMoveX (0, 2);
	}

	IEnumerator StartScene(){
		yield return new WaitForSeconds (2f);
		_InstructionBunny.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		iTween.ScaleTo(_InstructionBunny.transform.GetChild(0).gameObject,iTween.Hash("scale",new Vector3(1,1,1),"easeType",iTween.EaseType.easeOutBounce,"time",1f,"loopType",iTween.LoopType.none));
		yield return new WaitForSeconds (3);
		ActiveBaskitBunny ();
		_InstructionBunny.SetActive (false);

	}
	void ActiveBaskitBunny(){
		_BaskitBtn.GetComponent<tk2dButton> ().enabled = true;
		_BaskitHand.SetActive (true);
	}
	public void OnClickGridBtn(Image _RefImg){
		_TempSprt = _RefImg.sprite;
		_SwitchBtn.GetComponent<tk2dButton> ().enabled = true;
		_SwitcherHand.SetActive (true);
		MoveOutGrid ();
		SoundPlay ("BtnSound");
	}
	public IEnumerator OnClickSwitcher(){
		MoveOutGrid ();
		SoundPlay ("BtnSound");
		ParticlePlay ("BtnPart2");
		_SwitcherHand.SetActive (false);
		_BaskitBtn.GetComponent<tk2dButton> ().enabled = false;
		_SwitchBtn.GetComponent<tk2dButton> ().enabled = false;
		yield return new WaitForSeconds (0.2f);
		_SwitchBtn.GetComponent<SpriteRenderer> ().sprite = _Stwicher2;
		// _EggSparkAnim, _OldImge and _NewImg are indexed 0 to 3, so each needs at least four
		// entries. Rebind restarts each spark animation from its default state.
		for (int i = 0; i < 4; i++) {
			_EggSparkAnim [i].SetActive (true);
			_EggSparkAnim [i].GetComponent<Animator>().Rebind ();
		}
		for (int i = 0; i < 4; i++) {
			_NewImg [i].sprite = _TempSprt;
			// The old image fades out while the new one, already holding the chosen sprite, fades
			// in over the same 3 s.
			_OldImge [i].DOFade (0, 3);
			_NewImg [i].DOFade (1, 3);
		}
		yield return new WaitForSeconds (3.2f);
		for (int i = 0; i < 4; i++) {
			_EggSparkAnim [i].SetActive (false);
		}
		for (int i = 0; i < 4; i++) {
			// Moves the new sprite into the old renderer and resets the alphas instantly (old 1,
			// new 0), so the next switch starts from the same layout.
			_OldImge [i].sprite = _NewImg [i].sprite;
			_NewImg [i].sprite = null;
			_OldImge [i].DOFade (1, 0);
			_NewImg [i].DOFade (0, 0);
		}
		_BaskitBtn.GetComponent<tk2dButton> ().enabled = true;
		_SwitchBtn.GetComponent<SpriteRenderer> ().sprite = _Stwicher1;
		_NextBtn.SetActive (true);
		for (int i = 1; i < 5; i++) {
			ParticlePlay ("Part" + i);
		}
		yield return new WaitForSeconds (0.1f);
		SoundPlay ("Sound" + Random.Range (1, 9));
		ParticlePlay ("LevelComplPart");
	}
	public void OpenPopUp(){
		_PopUp.SetActive (true);
		iTween.ScaleTo(_PopUp.gameObject,iTween.Hash("scale",new Vector3(1,1,1),"easeType",iTween.EaseType.easeOutBounce,"time",1f,"loopType",iTween.LoopType.none));
		_BaskitHand.SetActive (false);
		ParticlePlay ("BtnPart1");
	}
	public void ClosePopUp(){
		_PopUp.SetActive (false);
		// The popup is deactivated before the scale-down tween starts.
		iTween.ScaleTo(_PopUp.gameObject,iTween.Hash("scale",new Vector3(0,0,0),"easeType",iTween.EaseType.easeOutBounce,"time",1f,"loopType",iTween.LoopType.none));
	}
	/// <summary>
	/// Sends all three grids off to local x 421 over 1 s, then slides the chosen grid to 251.3
	/// after a 1 s delay. For example, index 2 brings in _Grid[1].
	/// </summary>
	public void OnClickPopBtn(int index){
		_PopUp.SetActive (false);
		for (int i = 0; i < 3; i++) {
			iTween.MoveTo(_Grid[i].gameObject,iTween.Hash("position",new Vector3(421,-21,0),"easeType",iTween.EaseType.linear,"islocal",true,"time",1f,"loopType",iTween.LoopType.none));

		}
		iTween.MoveTo(_Grid[index-1].gameObject,iTween.Hash("position",new Vector3(251.3f,-21,0),"easeType",iTween.EaseType.easeInBounce,"delay",1f,"islocal",true,"time",1f,"loopType",iTween.LoopType.none));
		SoundPlay ("pop_up_close");
	}
	/// <summary>
	/// Local x 421 is the off-screen rest position that OnClickPopBtn also uses.
	/// </summary>
	void MoveOutGrid(){
		for (int i = 0; i < 3; i++) {
			iTween.MoveTo(_Grid[i].gameObject,iTween.Hash("position",new Vector3(421,-21,0),"easeType",iTween.EaseType.linear,"islocal",true,"time",0.5f,"loopType",iTween.LoopType.none));

		}
	}
	void OnClickNext(){
		UnityEngine.SceneManagement.SceneManager.LoadScene(string.Empty);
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

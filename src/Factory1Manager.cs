/*
 * Runs a timed three-step pouring stage followed by a scripted reveal. Start slides the can in,
 * applies the saved sound setting and starts StartScene, which shows the instruction bunny and
 * then unlocks the bunny buttons. Each bunny click unlocks its matching machine button, and each
 * machine click tips that machine and pours. After the third pour NextBtn slides in. The first
 * OnClickNextBtn runs _StartScecondScene, which resets the pots and machines behind a fade and
 * shows the final next button. A second call loads a scene.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Factory1Manager : MonoBehaviour {
	public GameObject _InstructionBunny;
	public GameObject[] _BunnyBtn;
	public GameObject[] _BunnyBtnHand;
	public Sprite[] _BunnyBtnSprt;
	public GameObject[] MachineBtn;
	public GameObject[] MachineBtnHand;
	public GameObject[] _Liqued;
	public GameObject[] _PotLiqued;

	public GameObject _NextBtn;
	public GameObject _NextBtn1;

	public GameObject _BlackLayer;
	public GameObject _InstructionBunny2;
	public GameObject _MagicShine;
	public GameObject _RawImg;
	public GameObject _Can;

	/// <summary>
	/// Counts completed machine pours. Each machine button disables itself on click, so reaching 3
	/// means three different machines have poured.
	/// </summary>
	private int _CountForNext=0;
	/// <summary>
	/// Stage flag for OnClickNextBtn: 0 runs the reveal, and 1 means the next click loads a scene.
	/// </summary>
	private int _CountNextFun=0;

	void Start(){
		_Can.transform.DOMoveX(0,2);
		CheckSound ();
		StartCoroutine (StartScene ());

		if (FindObjectOfType<BgSoundController> ()) {
				FindObjectOfType<BgSoundController> ().PlayGamePlaySound ();
		}
		ElneRexAds.Show_Interstatial();
	}

	IEnumerator StartScene(){
		yield return new WaitForSeconds (0.5f);
		_InstructionBunny.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		iTween.ScaleTo(_InstructionBunny.transform.GetChild(0).gameObject,iTween.Hash("scale",new Vector3(1,1,1),"easeType",iTween.EaseType.easeOutBounce,"time",1f,"loopType",iTween.LoopType.none));
		yield return new WaitForSeconds (3);
		ActiveBunnyBtn ();

		_InstructionBunny.SetActive (false);
	}

	void ActiveBunnyBtn(){
		for (int i = 0; i < _BunnyBtn.Length; i++) {
			_BunnyBtn [i].GetComponent<tk2dButton> ().enabled=true;
		}
		// Indexes _BunnyBtnHand by _BunnyBtn.Length, so the hand array must be at least as long as
		// the button array.
		for (int i = 0; i < _BunnyBtn.Length; i++) {
			_BunnyBtnHand [i].SetActive(true);
		}
	}
	/// <summary>
	/// index is 1-based, as are all the click handlers here; index 2 drives element 1 of each
	/// array. Disabling the bunny button stops a second click on it.
	/// </summary>
	void OnClickBunyBtn(int index){
		MachineBtn [index - 1].GetComponent<tk2dButton> ().enabled = true;
		_BunnyBtnHand[index - 1].SetActive(false);
		MachineBtnHand [index - 1].SetActive (true);
		_BunnyBtn [index - 1].GetComponent<SpriteRenderer> ().sprite = _BunnyBtnSprt [0];
		_BunnyBtn [index - 1].GetComponent<tk2dButton> ().enabled = false;
	}
	IEnumerator OnClickMachineBtn(int index){
		MachineBtn [index - 1].GetComponent<tk2dButton> ().enabled = false;
		MachineBtnHand [index - 1].SetActive(false);
		// A 90-degree tilt marks the machine as pouring; _StartScecondScene sets it back to 0.
		MachineBtn [index - 1].transform.eulerAngles = new Vector3 (0, 0, 90);
		_CountForNext++;
		// Stops the pour sounds for all three machines once the last machine has been clicked, and
		// schedules the next button 3 s later.
		if (_CountForNext == 3) {
			print ("Call Next");
			Invoke ("NextBtn", 3f);
			GameObject.Find ("pour_liquid1").GetComponent<AudioSource> ().Stop ();
			GameObject.Find ("pour_liquid2").GetComponent<AudioSource> ().Stop ();
			GameObject.Find ("pour_liquid3").GetComponent<AudioSource> ().Stop ();
		}

		_PotLiqued [index - 1].GetComponent<SpriteRenderer> ().DOFade(1,3);
		_Liqued [index - 1].SetActive(true);
		ParticlePlay ("BtnPart" + index);
		yield return new WaitForSeconds (0.2f);
		// Sound objects are named pour_liquid1 to pour_liquid3 to match index, as are the
		// particles BtnPart1 to BtnPart3.
		SoundPlay ("pour_liquid" + index);
	}

	/// <summary>
	/// Toggles flipX ten times, 0.5 s flipped and 0.1 s unflipped, which is about 6 s in all.
	/// </summary>
	IEnumerator StartLiqued(GameObject _Liqued,GameObject _PotLiq){
		_Liqued.SetActive (true);
		for (int i = 0; i < 10; i++) {
			_Liqued.GetComponent<SpriteRenderer> ().flipX = true;
			yield return new WaitForSeconds (0.5f);
			_Liqued.GetComponent<SpriteRenderer> ().flipX = false;
			yield return new WaitForSeconds (0.1f);
		}
	}

	void NextBtn(){
		iTween.MoveTo (_NextBtn.gameObject, iTween.Hash ("position", new Vector3 (3.86f,-1.34f,0), "easeType", iTween.EaseType.easeInBounce, "time", 1f, "loopType", iTween.LoopType.none));

	}

	void OnClickNextBtn(){
		if (_CountNextFun == 0) {
			_CountNextFun = 1;
			StartCoroutine (_StartScecondScene ());
		} else {
			UnityEngine.SceneManagement.SceneManager.LoadScene (string.Empty);
		}
	}

	IEnumerator _StartScecondScene(){
		// Timeline: the screen goes black over 2 s, and from 3.1 s it clears. The bunny and magic
		// sound appear at about 4.3 s. The can is swapped for the raw image at about 7.6 s. The
		// pots reset at about 10.6 s, and the finish plays at about 14.6 s.
		_BlackLayer.GetComponent<SpriteRenderer> ().DOFade (1, 2);
		yield return new WaitForSeconds (0.1f);
		iTween.MoveTo (_NextBtn.gameObject, iTween.Hash ("position", new Vector3 (6.86f,-1.34f,0), "easeType", iTween.EaseType.linear, "time", 0.3f, "loopType", iTween.LoopType.none));
		yield return new WaitForSeconds (3f);
		_BlackLayer.GetComponent<SpriteRenderer> ().DOFade (0, 2);
		yield return new WaitForSeconds (1.2f);
		_InstructionBunny2.SetActive (true);
		SoundPlay ("magic");
		yield return new WaitForSeconds (0.3f);
		_MagicShine.SetActive (true);
		iTween.ScaleTo(_InstructionBunny2.transform.GetChild(0).gameObject,iTween.Hash("scale",new Vector3(1,1,1),"easeType",iTween.EaseType.easeOutBounce,"time",1f,"loopType",iTween.LoopType.none));
		yield return new WaitForSeconds (3);
		_RawImg.SetActive (true);
		_Can.SetActive (false);
		SoundPlay ("magic2");
		GameObject.Find ("magic").GetComponent<AudioSource> ().Stop ();
		iTween.ScaleTo(_InstructionBunny2.transform.GetChild(0).gameObject,iTween.Hash("scale",new Vector3(0,0,1),"easeType",iTween.EaseType.easeOutBounce,"time",1f,"loopType",iTween.LoopType.none));
		yield return new WaitForSeconds (3);
		// Loops over _PotLiqued.Length but also indexes MachineBtn and _Liqued, so those arrays
		// need at least as many elements. Setting the colour restores alpha 1 and white tint
		// directly.
		for (int i = 0; i < _PotLiqued.Length; i++) {
			_PotLiqued [i].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
			MachineBtn [i].transform.eulerAngles = new Vector3 (0, 0, 0);
			_Liqued [i].SetActive (false);
			ParticlePlay ("Part" + (i + 1));
		}
		yield return new WaitForSeconds (3);
		_InstructionBunny2.transform.GetChild (1).gameObject.SetActive (false);
		yield return new WaitForSeconds (1);
		ParticlePlay ("LevelComplPart");
		// Integer Random.Range excludes its upper bound, so this picks Sound1 to Sound7, and the
		// next call picks Sound1 to Sound8.
		SoundPlay ("Sound" + Random.Range (1, 8));
		_NextBtn1.SetActive (true);
		SoundPlay ("Sound" + Random.Range (1, 9));
		ParticlePlay ("LevelComplPart");

	}

	/// <summary>
	/// Plays the AudioSource on the named object. It does nothing if no object has that name or the
	/// object has no AudioSource.
	/// </summary>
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
	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so sound stays on unless "SoundOff" is 1.
	/// FindObjectsOfType skips inactive objects, so sources activated later keep their own enabled
	/// state.
	/// </summary>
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

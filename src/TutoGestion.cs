/*
 * Runs a scripted tutorial as a chain of coroutines started by name, each rescheduling itself
 * every frame until its condition holds and then starting the next one. Once the static isTuto
 * flag is true, it alternates between lowering this transform to a set height while showing a
 * prompt, and waiting for a click on the required side, which makes JoueurControl.monInstance
 * move. The last descent records TutoSucceed, enables the game and runs a countdown that unpauses
 * GestionJeu. The strings passed to StartCoroutine must match the method names exactly.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TutoGestion : MonoBehaviour {
	public GameObject UIGame;
	public GameObject[] PhrasesTuto;
	public Text Chrono;
	public GameObject TutoUI;
	public GameObject Jeu;
	private int etape;
	private Transform myTransform;
	public static bool isTuto;
	/// <summary>
	/// ChronoTime decrements before displaying, so starting at 2 shows "1", then "GO!" at 0, and
	/// finishes at -1, about three seconds in all.
	/// </summary>
	private int chronoText = 2;

	private void Start() {
		etape = 0;
		// Cleared on every Start; WaitForStart checks it once per frame and starts TutoPhase1 only
		// once it is true.
		isTuto = false;
		myTransform = transform;
		StartCoroutine("WaitForStart");
	}

	private IEnumerator WaitForStart() {
		yield return new WaitForEndOfFrame();
		StartCoroutine(isTuto ? "TutoPhase1" : "WaitForStart");
	}

	// Moves the view down by one frame step and returns true once it is below the given height.
	private bool Descend(float limit) {
		Vector3 tempPos = myTransform.position;
		// Scaling by Time.deltaTime makes the view fall at 6 world units per second, whatever the
		// frame rate.
		tempPos.y -= 6f * Time.deltaTime;
		myTransform.position = tempPos;
		return tempPos.y < limit;
	}

	// Returns the world x of a click this frame, or null when there was no click.
	private static float? ClickX() {
		if (!Input.GetMouseButtonDown(0)) {
			return null;
		}
		Vector3 MousePosOnScreen = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		return MousePosOnScreen.x;
	}

	/// <summary>
	/// On arrival, shows the given prompt and hands over to the wait routine; otherwise it
	/// reschedules the same descent for the next frame.
	/// </summary>
	private void NextPhase(bool arrived, int phrase, string waitRoutine, string selfRoutine) {
		if (arrived) {
			PhrasesTuto[phrase].SetActive(true);
			StartCoroutine(waitRoutine);
		} else {
			StartCoroutine(selfRoutine);
		}
	}

	/// <summary>
	/// The prompt is hidden only after the expected click was taken; on any other frame the wait
	/// just restarts.
	/// </summary>
	private void AfterWait(bool continuer, int phrase, string selfRoutine, string nextRoutine) {
		if (continuer) {
			StartCoroutine(selfRoutine);
		} else {
			PhrasesTuto[phrase].SetActive(false);
			StartCoroutine(nextRoutine);
		}
	}

	private IEnumerator TutoPhase1() {
		yield return new WaitForEndOfFrame();
		NextPhase(Descend(-2f), 0, "WaitForPhase2", "TutoPhase1");
	}

	private IEnumerator WaitForPhase2() {
		yield return null;
		bool continuer = true;
		float? x = ClickX();
		// World x of 0 splits the screen into sides; a click on the wrong side is ignored and the
		// wait repeats.
		if (x.HasValue && x.Value >= 0f) {
			JoueurControl.monInstance.DodgeRight();
			continuer = false;
		}
		AfterWait(continuer, 0, "WaitForPhase2", "TutoPhase2");
	}

	private IEnumerator TutoPhase2() {
		yield return new WaitForEndOfFrame();
		NextPhase(Descend(-5.5f), 1, "WaitForPhase3", "TutoPhase2");
	}

	private IEnumerator WaitForPhase3() {
		yield return null;
		bool continuer = true;
		float? x = ClickX();
		if (x.HasValue && x.Value < 0f) {
			JoueurControl.monInstance.DodgeLeft();
			continuer = false;
		}
		AfterWait(continuer, 1, "WaitForPhase3", "TutoPhase3");
	}

	private IEnumerator TutoPhase3() {
		yield return new WaitForEndOfFrame();
		NextPhase(Descend(-8f), 2, "WaitForPhase4", "TutoPhase3");
	}

	private IEnumerator WaitForPhase4() {
		yield return null;
		bool continuer = true;
		float? x = ClickX();
		if (x.HasValue && x.Value < 0f) {
			JoueurControl.monInstance.JumpLeft();
			continuer = false;
		}
		AfterWait(continuer, 2, "WaitForPhase4", "TutoPhase4");
	}

	private IEnumerator TutoPhase4() {
		yield return new WaitForEndOfFrame();
		NextPhase(Descend(-18f), 3, "WaitForPhase5", "TutoPhase4");
	}

	private IEnumerator WaitForPhase5() {
		yield return null;
		bool continuer = true;
		float? x = ClickX();
		if (x.HasValue && x.Value > 0f) {
			JoueurControl.monInstance.JumpRight();
			continuer = false;
		}
		AfterWait(continuer, 3, "WaitForPhase5", "TutoPhase5");
	}

	private IEnumerator TutoPhase5() {
		yield return new WaitForEndOfFrame();
		if (Descend(-20f)) {
			PhrasesTuto[4].SetActive(true);
			Chrono.gameObject.SetActive(true);
			TutoUI.SetActive(false);
			PlayerPrefs.SetInt("TutoSucceed", 1);
			Jeu.SetActive(true);
			StartCoroutine("ChronoTime");
		} else {
			StartCoroutine("TutoPhase5");
		}
	}

	private IEnumerator ChronoTime() {
		yield return new WaitForSeconds(1f);
		chronoText--;
		Chrono.text = chronoText.ToString();
		if (chronoText > 0) {
			StartCoroutine("ChronoTime");
		} else if (chronoText == 0) {
			Chrono.text = "GO!";
			StartCoroutine("ChronoTime");
		} else {
			// Destroying TutoUI's parent removes the whole tutorial UI; deactivating this object
			// afterwards stops its coroutines.
			Destroy(TutoUI.transform.parent.gameObject);
			GestionJeu.pause = false;
			UIGame.SetActive(true);
			gameObject.SetActive(false);
		}
	}
}

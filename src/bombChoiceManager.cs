/*
 * Runs the bomb game on one UI screen. Three choice buttons each show a freshly rolled Bomb, and
 * pressing one hands it to addNewBomb. That either queues the bomb or applies it to bombs already
 * queued, then starts a resolve pass. The pass counts down or explodes queued bombs, plays sounds
 * and shows the results, and the results button returns to the choice phase. currentPhase selects
 * which of these the shared phaseTransition coroutine does.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class bombChoiceManager : MonoBehaviour {

	public GameObject button1;
	public GameObject button2;
	public GameObject button3;
	public GameObject resultsButton;
	/// <summary>
	/// Holds the Bomb offered on each button in the same order as buttons, so button handler N
	/// reads index N-1.
	/// </summary>
	public ArrayList buttonChoices = new ArrayList();
	public object[] buttons = new object[0];
	public ArrayList bombQueue = new ArrayList();
	public static string[] gameResources = new string[] {"goat", "chicken", "food", "stardust"};

	public int delaysLowRange;
	public int delaysHighRange;
	public int damageLowRange;
	public int damageHighRange;

	public static int CHOICE_PHASE = 0;
	public static int RESOLVE_BOMBS_PHASE = 1;
	public int currentPhase;

	public AudioClip boom;
	public AudioClip safe;
	private AudioSource source;
	private bool resolving;

	public virtual void Start () {
		buttons = new GameObject[] {button1, button2, button3};
		source = GetComponent<AudioSource>();
		currentPhase = CHOICE_PHASE;
		StartCoroutine(phaseTransition());
	}

	public virtual IEnumerator phaseTransition () {
		bool played = false;
		string explosions = string.Empty;
		ArrayList newBombQueue = new ArrayList();
		resultsButton.GetComponentInChildren<Text>().text = "Be Patient!!!  Checking for bombs...";

		if (currentPhase == CHOICE_PHASE) {
			// Buttons are hidden by scaling them to zero rather than deactivating them.
			resultsButton.transform.localScale = new Vector3(0, 0, 0);
			foreach (object button in buttons) {
				((GameObject)button).transform.localScale = Vector3.one;
				setupButtons();
			}
		}
		else if (currentPhase == RESOLVE_BOMBS_PHASE) {
			resolving = true;
			foreach (object button in buttons) {
				((GameObject)button).transform.localScale = new Vector3(0, 0, 0);
			}
			resultsButton.transform.localScale = Vector3.one;
			// A bomb explodes on the pass after its delay reaches zero. One added with delay 2
			// drops to 1 on the pass its own choice starts, reaches 0 on the next pass and
			// explodes on the third. A delay pushed negative by DECREASE_DELAYS also explodes.
			foreach (Bomb bomb in bombQueue) {
				if (bomb.delay <= 0) {
					source.PlayOneShot(boom);
					played = true;
					yield return new WaitForSeconds(2);
					explosions += bomb.ToStringEffect() + "\n";
				}
				else {
					bomb.delay--;
					// Surviving bombs go into a new list that replaces the queue after the loop,
					// because an ArrayList can't be changed while it is enumerated.
					newBombQueue.Add(bomb);
				}
			}
			bombQueue = newBombQueue;
			// Empty text means nothing exploded on this pass.
			if (explosions == string.Empty) {
				if (!played) source.PlayOneShot(safe);
				yield return new WaitForSeconds(2);
				explosions = "You're safe this round....";
			}
			resultsButton.GetComponentInChildren<Text>().text = explosions;
			resolving = false;
		}
		else {
			Debug.Log("Invalid phase!!!!");
		}
	}

	public virtual void setupButtons () {
		buttonChoices.Clear();
		for (int i = 0; i < buttons.Length; i++) {
			Bomb ourBomb = new Bomb();
			buttonChoices.Add(ourBomb);
			((GameObject)buttons[i]).GetComponentInChildren<Text>().text = ourBomb.ToString();
		}
	}

	public virtual void dumpBombQueue () {
		string bombQueueDump = string.Empty;
		foreach (object bomb in bombQueue) {
			bombQueueDump += bomb.ToString() + " ";
		}
		print(bombQueueDump);
	}

	public virtual void bombChoiceButton1Pressed () {
		addNewBomb(buttonChoices[0] as Bomb);
		dumpBombQueue();
	}

	public virtual void bombChoiceButton2Pressed () {
		addNewBomb(buttonChoices[1] as Bomb);
		dumpBombQueue();
	}

	public virtual void bombChoiceButton3Pressed () {
		addNewBomb(buttonChoices[2] as Bomb);
		dumpBombQueue();
	}

	public virtual void addNewBomb (Bomb b) {
		// Modifier types are never queued. Instead they change queued bombs of the same resource:
		// an INCREASE_DELAYS of 3 on goat turns a queued goat bomb's delay of 2 into 5.
		if (b.bombType == Bomb.DEAL_DAMAGE
		||  b.bombType == Bomb.HALF_ALL_RESOURCES)
			bombQueue.Add(b);
		else if (b.bombType == Bomb.INCREASE_DELAYS
		||  b.bombType == Bomb.DECREASE_DELAYS
		||  b.bombType == Bomb.INCREASE_DAMAGE) {
			print("Bomb increase, decrease and damage");
			foreach (Bomb bomb in bombQueue) {
				if (b.bombType == Bomb.INCREASE_DELAYS) {
					print("Increase delay step 1");
					if (bomb.resource == b.resource)
						bomb.delay += b.damage;
				}
				else if (b.bombType == Bomb.DECREASE_DELAYS) {
					if (bomb.resource == b.resource)
						bomb.delay -= b.damage;
				}
				else if (b.bombType == Bomb.INCREASE_DAMAGE) {
					if (bomb.resource == b.resource)
						bomb.damage += b.damage;
				}
			}
		} else
			Debug.Log("Invalid bombType!");
		// Every choice then runs a resolve pass, and that pass also counts down the bomb just
		// queued.
		currentPhase = RESOLVE_BOMBS_PHASE;
		StartCoroutine(phaseTransition());
	}

	public virtual void resultsButtonPressed () {
		// The results button shows during the pass's waits; a press then would start a second
		// pass beside this one.
		if (resolving) return;
		currentPhase = CHOICE_PHASE;
		StartCoroutine(phaseTransition());
	}

	public virtual void Update () {

	}
}

/*
 * Holds one randomly rolled bomb card and its text. The constructor rolls type, strength, delay
 * and resource at once, taking the resource from the manager's shared list, and the two string
 * methods build the offer text and the explosion text.
 */
using UnityEngine;

[System.Serializable]
public class Bomb {
	
	public string resource;
	public int delay;
	public int damage;
	public int bombType;
	
	/// <summary>
	/// ToString matches these codes by literal case values, so they must stay 0 to 4.
	/// </summary>
	static public int DEAL_DAMAGE = 0;
	static public int HALF_ALL_RESOURCES = 1;
	static public int INCREASE_DELAYS = 2;
	static public int DECREASE_DELAYS = 3;
	static public int INCREASE_DAMAGE = 4;
	
	public Bomb(){
		randomize();
	}
	
	public virtual void  randomize (){
		float flip = Random.value;
		// Three quarters of rolls deal damage. The rest split evenly over the four other types,
		// because the integer Random.Range excludes its upper bound, so each gets 6.25 percent.
		if(flip < 0.75f) 
			bombType = DEAL_DAMAGE;
		else {
			int otherType = Random.Range(0, 4);
			if(otherType == 0)
				bombType = HALF_ALL_RESOURCES;
			else if (otherType == 1)
				bombType = INCREASE_DELAYS;
			else if (otherType == 2)
				bombType = DECREASE_DELAYS;
			else if (otherType == 3)
				bombType = INCREASE_DAMAGE;
		}
		// The upper bounds are excluded here too, so damage is 2 to 4 and delay is 2 to 6.
		damage = Random.Range(2, 5);
		resource = bombChoiceManager.gameResources[ Random.Range(0, bombChoiceManager.gameResources.Length) ];
		delay = Random.Range(2, 7);
	}
	
	override public string ToString () {
		string	effect = null;
		switch(bombType) {
			case 0: //DEAL_DAMAGE
				effect = "Deal " + damage + " to " + resource + " in " + delay + " turns";
				break;
			
			case 1:	//HALF_ALL_RESOURCES
				effect = "Half all the victim's resources in " + delay + " turns";
				break;
			
			case 2:	//INCREASE_DELAYS
				effect = "Increase all " + resource + " bomb delays by " + damage;
				break;
			case 3:	//DECREASE_DELAYS
				effect = "Decrease all " + resource + " bomb delays by " + damage;
				break;

			case 4:	//INCREASE_DAMAGE
				effect = "Increase all " + resource + " bomb damage levels by " + damage;
				break;
			
			default:
				Debug.Log("Invalid bombType! this should never happen");
				break;
			};
		return effect;
	}
	
	public virtual string ToStringEffect () {
		string effect = string.Empty;
		// The manager queues and explodes only damage and halving bombs, so only these two
		// branches are expected.
		if (bombType == DEAL_DAMAGE) {
			effect = "You lose " + damage +  " " + resource + "(s)";
		}
		else if (bombType == HALF_ALL_RESOURCES) {
			effect = "You lose half of all of your resources";
		}
		else {
			effect = "Invalid bombType in ToStringEffect()!";
			Debug.Log(effect);
		}
		return effect;
	}
}

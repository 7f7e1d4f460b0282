/*
 * Marks the first intermediate checkpoint as passed when a collider enters this trigger. A
 * Player-tagged collider sets a static flag on LapTimeManagerScript, a CarAI-tagged one sets its
 * own CarAIScript flag.
 */
using UnityEngine;

[System.Serializable]
public class LineIntermediate1Script : MonoBehaviour
{
	public LineIntermediate1Script()
	{
	}




	
	


	public virtual void OnTriggerEnter(Collider other) 
	{
		if(other.tag == "Player")
		{
			if(!LapTimeManagerScript.Intermediate1IsPassedForPlayer) 
				LapTimeManagerScript.Intermediate1IsPassedForPlayer = true;
			
		}
		else if(other.tag == "CarAI")
		{
			CarAIScript tempCarAIScript;
			tempCarAIScript = (CarAIScript)other.GetComponent(typeof(CarAIScript));
			if(!tempCarAIScript.Intermediate1IsPassedForCarAI)
				tempCarAIScript.Intermediate1IsPassedForCarAI = true;
			
		}
	}




		public virtual void Main()
		{
		}
}

/*
 * Marks the second intermediate checkpoint for whoever enters the trigger. Player tags set the
 * shared static flag, while CarAI tags set the flag on that car's own CarAIScript.
 */
using UnityEngine;

[System.Serializable]
public class LineIntermediate2Script : MonoBehaviour
{
	public LineIntermediate2Script()
	{
	}




	
	


	public virtual void OnTriggerEnter(Collider other) 
	{

		if(other.tag == "Player")
		{
			if(!LapTimeManagerScript.Intermediate2IsPassedForPlayer) 
				LapTimeManagerScript.Intermediate2IsPassedForPlayer = true;
			
		}
		else if(other.tag == "CarAI")
		{
			CarAIScript tempCarAIScript;
			tempCarAIScript = (CarAIScript)other.GetComponent(typeof(CarAIScript));
			if(!tempCarAIScript.Intermediate2IsPassedForCarAI)
				tempCarAIScript.Intermediate2IsPassedForCarAI = true;
			
		}


	}






		public virtual void Main()
		{
		}
}

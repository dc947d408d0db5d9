/*
 * Llama with three word values where only the action equal to each word is correct; PlayDifficulty
 * sizes both arrays to the sequence length, then picks words and marks answers.
 */
using System;
using UnityEngine;

public class LlamaControllerA : LlamaController {
	
	// Use this for initialization
	void Start () {
		
		type_ = LlamaType.NORMAL;
		// Records the inspector happiness so ResetHappiness can return to it.
		initialHappiness = happiness;
	}
	

	protected override void SetWords() {
		for (int i = 0; i < words.Length; i++) {
			words [i] = UnityEngine.Random.Range (0, 3);
		}
	}
	
	protected override void SetSolutions() {
		for (int o = 0; o < solutions.GetLength (0); o++) {
			for (int a = 0; a < solutions.GetLength (1); a++) {
				solutions [o, a] = false;
			}
		}
			
		for (int i = 0; i < words.Length; i++) {
			// For example, words {2,0} set solutions[2,0] and solutions[0,1] to true.
			solutions [words [i], i] = true;
		}
	}


	public override void PlayDifficulty (int number)
	{
		words = new int[number];
		solutions = new bool[3, number];
		SetWords ();
		SetSolutions ();

	}
}

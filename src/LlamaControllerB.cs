/*
 * Llama with six word values where the word w at each position accepts two actions: w and w % 3.
 */
using System;
using UnityEngine;

public class LlamaControllerB : LlamaController {
	

	// Use this for initialization
	void Start () {
		
		type_ = LlamaType.NORMAL;
		initialHappiness = happiness;


	}

	protected override void SetWords() {
		for (int i = 0; i < words.Length; i++) {
			words [i] = UnityEngine.Random.Range (0, 6);
		}
	}
	
	protected override void SetSolutions() {
		for (int o = 0; o < solutions.GetLength(0); o++) {
			for (int a = 0; a < solutions.GetLength (1); a++) {
				solutions [o, a] = false;
			}
		}
			
		for (int i = 0; i < words.Length; i++) {		
			solutions [words [i], i] = true;
			// For example, word 4 accepts actions 4 and 1, while word 2 accepts only action 2,
			// since 2 % 3 is 2.
			solutions [words [i] % 3, i] = true;
		}
	}

	public override void PlayDifficulty (int number)
	{
		words = new int[number];
		solutions = new bool[6, number];
		SetWords ();
		SetSolutions ();

	}
}

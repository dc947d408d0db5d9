/*
 * Base for llamas, holding happiness, the current word sequence and a solutions table where entry
 * [action, position] says whether that action answers the word at that position. Subclasses fill
 * both in PlayDifficulty.
 */
using UnityEngine;

public enum LlamaType { NORMAL };

public abstract class LlamaController : MonoBehaviour {

    public GameObject llama;
    public int happiness;
    public int maxHappiness;
    protected int initialHappiness;
    protected LlamaType type_;

    protected int[] words;
    protected bool[,] solutions;

    protected abstract void SetWords();
	protected abstract void SetSolutions();
	public abstract void PlayDifficulty (int number);



	public void IncreaseHappiness() {
		happiness++;
	}
	public void DecreaseHappiness() {
		happiness--;
	}
	public int GetHappiness() {
		return happiness;
	}

	public bool IsActionCorrect(int actionNumber, int actionCount) {
		// Indices outside the table throw IndexOutOfRangeException.
		return solutions[actionNumber, actionCount];
	}

	public int NumberOfSolutions() {
		// The second dimension is the number of positions, which equals the sequence length.
		return solutions.GetLength (1);
	}

	public bool IsLlamaHappy() {
        return happiness >= maxHappiness;
	}

	public bool IsLlamaAngry() {
		return happiness <= 0;
	}
	public void ResetHappiness() {
		happiness = initialHappiness;
	}

	public int[] GetWords() {
		return words;
	}



}

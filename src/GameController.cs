/*
 * Runs the listen-and-answer loop as a singleton registered in Awake. It tracks the selected
 * llama, the difficulty (sequence length), the position being answered (actionCount) and a failure
 * counter. ActionButtonClicked checks each press against the llama's solution table and starts a
 * success or failure coroutine. These coroutines change happiness and difficulty, have the llama
 * generate new words with PlayDifficulty, and ask AudioController to speak them with Talk.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameController : MonoBehaviour {

	public LlamaController[] llamas;
	private int selectedLlama;
	private int difficulty;
	private int actionCount;
	public int maxDifficulty;

    public static GameController instance;

    public AudioController ac;

    private Animator anim;
    private Animation animat;

    private int failureCount;

	private bool waiting = true;


	// Use this for initialization
	void Start () {

        selectedLlama = 0;
		actionCount = 0;
        failureCount = 0;

        anim = llamas[selectedLlama].llama.GetComponent<Animator>();

        difficulty = 1;
        // PlayDifficulty must come before Talk, because Talk reads the words generated here.
        llamas[selectedLlama].PlayDifficulty(difficulty);

        ac.Talk(selectedLlama);

		waiting = true;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void Awake()
    {
        // Awake runs before Start; the first instance survives scene loads, and any later one
        // removes only its own component.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Debug.LogError ("Second GameController instantiated. Fix me now!");
            Destroy(this);
        }
    }

    private int PickLlamaIndex()
    {
        // The upper bound is exclusive, giving 0 to llamas.Length - 1.
        return UnityEngine.Random.Range(0, llamas.Length);
    }

    private IEnumerator WaitForFailure() {
        
        // A wrong answer restarts the same sequence from its first word; new words are made and
        // spoken only on the third failure since the counter was last cleared.
        actionCount = 0;
        anim.SetTrigger ("angry");
        failureCount++;

        llamas[selectedLlama].DecreaseHappiness();

        Debug.Log ("Wrong. Difficulty: " + difficulty + "; Happiness: " + llamas [selectedLlama].GetHappiness () + " Failures: " + failureCount);

        yield return new WaitForSeconds (1f);

        if (failureCount >= 3)
        {
            failureCount = 0;

            llamas[selectedLlama].PlayDifficulty(difficulty);

            ac.Talk(selectedLlama);
        }
       
    }

    private IEnumerator WaitForSuccess()
    {
        actionCount++;

        // Trigger names follow the count, for example "heart2" after the second correct answer.
        anim.SetTrigger("heart"+actionCount);

        // Only a completed sequence raises happiness and makes new words; otherwise the coroutine
        // ends and waits for the next press.
        if (actionCount >= difficulty)
        {
            llamas[selectedLlama].IncreaseHappiness();
            llamas[selectedLlama].PlayDifficulty(difficulty);

        }
        else
        {
            yield break;
        }

        // For example, at difficulty 2 with full happiness, difficulty becomes 3 and a 3-word
        // sequence replaces the one just made. Setting actionCount to 3 makes presses ignored
        // during the wait, and the check below then speaks the new words and clears the count.
        if (llamas[selectedLlama].IsLlamaHappy() && difficulty < maxDifficulty)
        {
            difficulty++;
            llamas[selectedLlama].ResetHappiness();
            llamas[selectedLlama].PlayDifficulty(difficulty);

            actionCount = difficulty;
        }

        yield return new WaitForSeconds(1f);



        Debug.Log("Correct. ActionCount: " + actionCount + "; Difficulty: " + difficulty + "; Happiness: " + llamas[selectedLlama].GetHappiness ());

        if (actionCount >= difficulty)
        {
            ac.Talk(selectedLlama);

            actionCount = 0;
        }
    }
    public void ActionButtonClicked(int actionNumber)
    {
        Debug.Log("actionNumber: " + actionNumber + "; actionCount: " + actionCount);
        // actionCount is the position being answered and must stay below the current sequence
        // length; a press in the pause after the last word, before the next sequence, is ignored.
        if (actionCount >= difficulty)
        {
            return;
        }
        // actionNumber must be below the llama's solution row count, 3 or 6.
        if (llamas[selectedLlama].IsActionCorrect(actionNumber, actionCount))
        {
            StartCoroutine(WaitForSuccess());
        }
        else
        {
            StartCoroutine(WaitForFailure());
        }
    }
	/// <summary>
	/// Happiness belongs to each llama, but difficulty and failureCount carry over to the newly
	/// selected one.
	/// </summary>
	public void SelectLlama(int index) {
		selectedLlama = index;
		anim = llamas[selectedLlama].llama.GetComponent<Animator>();
		llamas[selectedLlama].PlayDifficulty(difficulty);
		actionCount = 0;
		ac.Talk(selectedLlama);
	}
}

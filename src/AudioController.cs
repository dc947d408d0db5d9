/*
 * Plays a llama's word sequence as audio clips, one clip per second, firing the llama's talking
 * animation with each one. Start copies the inspector clips into a list and shuffles it once, so
 * each word number maps to a randomly chosen clip for the whole run. Talk reads the selected
 * llama's words through GameController.instance and starts the Talking coroutine, which uses each
 * word as an index into the shuffled list. Start must run before Talk, because it sets both source
 * and shuffled_clips.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioController : MonoBehaviour {

	public AudioClip[] clipsA;
	public List<AudioClip> shuffled_clips;
	private AudioSource source;
	private Animator anim;


	public AudioController(){
		
	}
	// Use this for initialization
	void Start () {
		
		shuffled_clips = new List<AudioClip>(clipsA);
		shuffled_clips = Fisher_Yates_CardDeck_Shuffle (shuffled_clips);
		source = this.gameObject.GetComponent<AudioSource> (); 

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	protected static List<AudioClip> Fisher_Yates_CardDeck_Shuffle (List<AudioClip> aList)
	{

		System.Random _random = new System.Random ();

		AudioClip temp;

		int n = aList.Count;
		// Each step swaps position i with a random r in [i, n-1]; for example, with n=4, i=1 and
		// NextDouble 0.6, r = 1 + (int)(0.6*3) = 2. NextDouble is below 1, so r never reaches n.
		// The list is shuffled in place and the same list is returned.
		for (int i = 0; i < n; i++) {
			// NextDouble returns a random number between 0 and 1.
			// ... It is equivalent to Math.random() in Java.
			int r = i + (int)(_random.NextDouble() * (n - i));
			temp = aList [r];
			aList [r] = aList [i];
			aList [i] = temp;
		}

		return aList;
	}
    
    public void Talk(int selectedLlama)
    {

        LlamaController llama = GameController.instance.llamas[selectedLlama];
        // The coroutine iterates this array reference, so a later PlayDifficulty that replaces the
        // llama's words does not change a sequence already being spoken.
        int[] wordList = llama.GetWords ();

        anim = GameController.instance.llamas[selectedLlama].llama.GetComponent<Animator>();

        StartCoroutine(Talking(wordList));

    }

    private IEnumerator Talking(int[] wordList)
    {
        
        foreach (int soundFileIndex in wordList)
        {
            Debug.Log("Sound File Index: " + soundFileIndex);
            // Word values index shuffled_clips, so clipsA needs at least as many clips as the
            // largest word plus one.
            source.clip = shuffled_clips[soundFileIndex];
            source.Play();

            anim.SetTrigger("talking");
            
            yield return new WaitForSeconds(1f);
        }
    }

}

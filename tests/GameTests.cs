/*
 * Drives the game through the example's own BuildScene and Click and checks what it prints.
 * Console output and error go to StringWriters, and the tests assert on the lines printed by the
 * Animator, AudioSource, SceneManager and Debug classes of the UnityEngine namespace. xUnit builds
 * a new GameTests for each test, so each test gets a fresh scene. The helpers send button lines,
 * answer a whole sequence, and count or split the captured text.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// One class, so that no two tests share GameController.instance side by side.
public class GameTests
{
    private readonly StringWriter output = new StringWriter();
    private readonly StringWriter errors = new StringWriter();
    private readonly GameObject[] scene;
    private readonly GameController game;

    public GameTests()
    {
        Console.SetOut(output);
        Console.SetError(errors);
        // Clears the previous test's instance so that the fresh scene's controller becomes
        // GameController.instance; the removal test shows that a controller arriving while an
        // instance is set logs an error and removes itself.
        GameController.instance = null;
        scene = Program.BuildScene();
        game = GameController.instance;
    }

    private void Click(string line) => Program.Click(scene, line);

    // Answers each word of the llama's sequence with a button it accepts.
    private void AnswerAll(int llama)
    {
        // word % 3 keeps each press among the three action buttons that Click accepts; the last
        // test shows llama B also accepts word % 3 for words 3 to 5.
        foreach (int word in game.llamas[llama].GetWords())
            Click((word % 3).ToString());
    }

    /// <summary>
    /// Split yields one piece more than there are matches: "a x b x" split on "x" gives three
    /// pieces, so the count is 2.
    /// </summary>
    private int Count(string text) => output.ToString().Split(text).Length - 1;

    /// <summary>
    /// Dropping empty entries keeps the trailing newline from adding an empty last line.
    /// </summary>
    private string[] Lines() => output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);

    [Fact]
    public void StartSpeaksOneWordOfLlamaA()
    {
        AudioController ac = game.ac;
        int word = Assert.Single(game.llamas[0].GetWords());
        Assert.Equal(new[] { "Sound File Index: " + word, "Audio plays " + ac.shuffled_clips[word].name, "Llama A animator: talking" }, Lines());
        Assert.Equal(new[] { "clip0", "clip1", "clip2", "clip3", "clip4", "clip5" }, ac.clipsA.Select(c => c.name));
        // Sorting the shuffled names must give back clip0 to clip5, so the shuffle is a reordering
        // with nothing lost or repeated.
        Assert.Equal(ac.clipsA.Select(c => c.name), ac.shuffled_clips.Select(c => c.name).OrderBy(n => n));
    }

    [Fact]
    public void RightAnswersRaiseHappinessThenDifficultyUpToMax()
    {
        LlamaController llama = game.llamas[0];
        AnswerAll(0);
        Assert.Equal(1, Count("Llama A animator: heart1"));
        Assert.Equal(1, llama.happiness);
        // Two talking lines: the one from Start plus the next sequence spoken after the right
        // answer.
        Assert.Equal(2, Count("Llama A animator: talking"));

        AnswerAll(0);
        // Two right answers reach maxHappiness 2, after which happiness is back to 0 and the
        // sequence has one word more.
        Assert.Equal(0, llama.happiness);
        Assert.Equal(2, llama.GetWords().Length);
        AnswerAll(0);
        Assert.Equal(1, Count("Llama A animator: heart2"));
        Assert.Equal(1, llama.happiness);

        for (int i = 0; i < 6; i++)
            AnswerAll(0);
        // Six more rounds stop at maxDifficulty 3 words, and no fourth heart is shown.
        Assert.Equal(3, llama.GetWords().Length);
        Assert.Equal(0, Count("heart4"));

        // Unity runs the routine over frames; here it is stepped to the pause after the last word,
        // before the next sequence is spoken, and a press there is no answer.
        int[] words = llama.GetWords();
        Click(words[0].ToString());
        Click(words[1].ToString());
        int happiness = llama.happiness;
        // StartCoroutine runs a routine to its end at once, so the private routine is called by
        // reflection and stepped once to stand at its first yield.
        IEnumerator success = (IEnumerator)typeof(GameController).GetMethod("WaitForSuccess", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(game, null);
        success.MoveNext();
        Click("0");
        Assert.Equal(happiness + 1, llama.happiness);
        Assert.Equal(0, Count("angry"));
    }

    [Fact]
    public void WrongAnswerRestartsTheSequenceAndEveryThirdDrawsANewOne()
    {
        LlamaController llama = game.llamas[0];
        AnswerAll(0);
        AnswerAll(0);
        int[] words = llama.GetWords();
        Click(words[0].ToString());
        // For llama A's words, adding one mod 3 gives a button other than the expected one, so
        // this press is wrong.
        Click(((words[1] + 1) % 3).ToString());
        Assert.Contains("Llama A animator: angry", output.ToString());
        Assert.Equal(-1, llama.happiness);

        output.GetStringBuilder().Clear();
        Click(words[0].ToString());
        Assert.Equal(1, Count("heart1"));
        Assert.Equal(0, Count("heart2"));
        Click(((words[1] + 1) % 3).ToString());
        // A second wrong answer replays the same array, and nothing is spoken.
        Assert.Same(words, llama.GetWords());
        Assert.Equal(0, Count("talking"));

        Click(((words[0] + 1) % 3).ToString());
        Assert.NotSame(words, llama.GetWords());
        Assert.Equal(2, Count("Llama A animator: talking"));
        // The third wrong answer draws a new array, which is spoken; each wrong answer took one
        // from happiness.
        Assert.Equal(-3, llama.happiness);
    }

    [Fact]
    public void ChosenLlamaSpeaksAndJudgesThePresses()
    {
        output.GetStringBuilder().Clear();
        Click("llama 1");
        int word = Assert.Single(game.llamas[1].GetWords());
        Assert.Equal(new[] { "Sound File Index: " + word, "Audio plays " + game.ac.shuffled_clips[word].name, "Llama B animator: talking" }, Lines());

        AnswerAll(1);
        Assert.Equal(1, Count("Llama B animator: heart1"));
        Assert.Equal(1, game.llamas[1].happiness);
        Assert.Equal(0, game.llamas[0].happiness);
    }

    [Fact]
    public void MenuAndGameButtonsLoadScenes()
    {
        output.GetStringBuilder().Clear();
        Click("menu 2");
        Click("scene 1");
        // Both the menu button and the game button print "Click." before their scene loads.
        Assert.Equal(new[] { "Click.", "Scene 2 loads", "Click.", "Scene 1 loads" }, Lines());
    }

    [Fact]
    public void SecondGameControllerRemovesItself()
    {
        GameObject other = new GameObject("Other");
        other.AddComponent<GameController>();
        other.SendMessage("Awake");
        // LogError writes to Console.Error, which is captured in errors.
        Assert.Equal("Second GameController instantiated. Fix me now!" + Environment.NewLine, errors.ToString());
        Assert.Null(other.GetComponent<GameController>());
        Assert.Same(scene[3].GetComponent<GameController>(), GameController.instance);
    }

    [Fact]
    public void LlamaBAcceptsButtonsWordAndWordModThree()
    {
        LlamaController llama = game.llamas[1];
        // Each position of a 30-word sequence is checked against all six buttons.
        llama.PlayDifficulty(30);
        int[] words = llama.GetWords();
        for (int i = 0; i < words.Length; i++)
            for (int button = 0; button < 6; button++)
                Assert.Equal(button == words[i] || button == words[i] % 3, llama.IsActionCorrect(button, i));
    }
}

using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// The script prints characters of text of an element of the array consistently.
// Line transfer is possible.
public class TW_MultiStrings_Regular : MonoBehaviour
{
    public int timeOut = 1;
    public string[] MultiStrings = new string[1];

    //  Pointer symbol index, hidden from the inspector.
    [HideInInspector]
    public int pointer;

    private string ORIGINAL_TEXT;
    private float time = 0;
    private int charIndex;
    public int index_of_string;
    public bool start;
    private List<int> n_l_list; // Positions of the "\n" characters in the current string

    public bool LaunchOnStart = true;

    //  Symbols used as the typing pointer.
    private static string[] PointerSymbols = { "None", "<", "_", "|", ">" };



    void Start()
    {
        
        // Entry 0 is overwritten with the Text's scene value, so anything set for MultiStrings[0]
        // in the inspector is replaced.
        MultiStrings[0] = gameObject.GetComponent<Text>().text;
        
        ORIGINAL_TEXT = gameObject.GetComponent<Text>().text;   //  Save the string of the text object before it is emptied.
        gameObject.GetComponent<Text>().text = string.Empty;    //  The text object is emptied.

        if (LaunchOnStart)  //  Start typing right away when LaunchOnStart is checked in the inspector
            StartTypewriter();
    }

    // Update is called once per frame
    void Update()
    {
        // At most one step coroutine starts per frame. Each step clears start and sets it again
        // after 0.01 s; once charIndex passes the length, start stays false and typing ends.
        if (start)
        {
            NewLineCheck(ORIGINAL_TEXT);   //  Check whether "\n" is included in the string 
        }
    }

    /// <summary>
    /// index_of_string must be a valid index into MultiStrings.
    /// </summary>
    public void StartTypewriter()
    {
        start = true;
        ORIGINAL_TEXT = MultiStrings[index_of_string];
        charIndex = 0;
        time = 0;
    }

    /// <summary>
    /// Jumps to the last character; the next advance of charIndex shows the full text.
    /// </summary>
    public void SkipTypewriter()
    {
        charIndex = ORIGINAL_TEXT.Length-1;
    }

    void NewLineCheck(string S)
    {
        if (S.Contains("\n")) // If "\n" is included in the string, write typewriter to which the new line function is added 
        {
            StartCoroutine(MakeTypewriterTextWithNewLine(S, GetPointerSymbol(), MakeList(S)));
        }
        else StartCoroutine(MakeTypewriterText(S, GetPointerSymbol()));   // Without a new line, write a typewriter.
    }

    IEnumerator MakeTypewriterText(string ORIGINAL, string POINTER)
    {
        start = false;  // Stop Update from starting another step until this one is done.
        // charIndex runs from 0 to Length. At Length the full text shows with no pointer, and
        // Length + 1 ends typing.
        if (charIndex != ORIGINAL.Length + 1)   //  Stops once all characters have been printed.
        {
            // Padding keeps the text at the source length. For example, "Hello" with pointer "_"
            // at charIndex 2 gives "He" + "_" + two spaces.
            string emptyString = new string(' ', ORIGINAL.Length - POINTER.Length); //  ‘Empty string’ means the character string for adjustment of space. 
            string TEXT = ORIGINAL.Substring(0, charIndex); //  The part of the string typed so far.
            if (charIndex < ORIGINAL.Length) TEXT += POINTER + emptyString.Substring(charIndex);       //  Append the pointer and padding while typing is in progress.
            gameObject.GetComponent<Text>().text = TEXT;

            time++;
            yield return new WaitForSeconds(0.01f); //  Print with the coroutine every 1/100th of a second.
            
        CharIndexPlus();
        start = true;
        }
    }

    IEnumerator MakeTypewriterTextWithNewLine(string ORIGINAL, string POINTER, List<int> List)
    {
        start = false;

        if (charIndex != ORIGINAL.Length + 1)
        {
            string emptyString = new string(' ', ORIGINAL.Length - POINTER.Length);
            string TEXT = ORIGINAL.Substring(0, charIndex);
            if (charIndex < ORIGINAL.Length) TEXT += POINTER + emptyString.Substring(charIndex);
            // Only newlines not yet reached are inserted. At charIndex == Length none are, so the
            // final text equals the source string that callers compare against.
            TEXT = InsertNewLine(TEXT, List);   //  It just add one another function. 
            gameObject.GetComponent<Text>().text = TEXT;

            time++;
            yield return new WaitForSeconds(0.01f);

            CharIndexPlus();
            start = true;
        }


    }
    
    
    List<int> MakeList(string S)    //  Generate the List.
    {
        n_l_list = new List<int>(); // Generate an empty List.

        for (int a = 0; a < S.Length; a++)
        {
            if (S[a] == '\n')
            {
                n_l_list.Add(a);
            }
        }

        return n_l_list;
    }
    
    string InsertNewLine(string _TEXT, List<int> _List)
    {
        for (int a = 0; a < _List.Count; a++)
            if (charIndex - 1 < _List[a]) _TEXT = _TEXT.Insert(_List[a], "\n");

        return _TEXT;
    }

    /// <summary>
    /// pointer must be from 0 to 4, and 0 means no pointer.
    /// </summary>
    string GetPointerSymbol()
    {
        if (pointer == 0) return string.Empty;
        else return PointerSymbols[pointer];
    }

    /// <summary>
    /// time is raised before this check, so timeOut must be at least 1. With timeOut 2, a character
    /// advances every second step, so at most 50 per second.
    /// </summary>
    void CharIndexPlus()    //  Advance one character every timeOut steps.
    {
        if (time == timeOut)
        {
            time = 0;
            charIndex++;
        }
    }
}

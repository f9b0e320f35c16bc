/*
 * Runs one level in which hidden objects come in pairs, one in a top view and one in a bottom
 * view. Start resets all level state and shows the level whose number is stored under
 * Constants.LEVEL_ID in PlayerPrefs. Each find goes through ActivateDifference: it reveals both
 * objects of the pair, marks the index in record and increments the static differCount.
 * DifferencesIdentified then moves one marker from the remaining row to the found row. Hint uses
 * SearchRecord to pick the first untaken index and shows its hint object. After the tenth find, or
 * on Back, a coroutine waits, shows the loading canvas, may request an interstitial and loads the
 * level selection scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Homebrew;

/// <summary>
/// Every level-specific method reads the current level from PlayerPrefs each time instead of
/// caching it. The stored LEVEL_ID must therefore stay the same while a level is open. Each
/// per-level array set below is chosen by a switch on that number, from 0 to 25.
/// </summary>
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Start overwrites this field with a tag lookup, so any inspector value is replaced.
    /// ActivateDifference switches the object off after the tenth find.
    /// </summary>
    public GameObject touch;
    /// <summary>
    /// ResetScene hides this canvas. AsyncLoadLevelSelection shows it just before the scene
    /// changes, and it stays on until then.
    /// </summary>
    public GameObject loadingCanvas;

    /// <summary>
    /// Indexed by the LEVEL_ID value. ResetScene hides every entry and Start shows only the current
    /// one, so there must be an assigned entry for every id that can be stored.
    /// </summary>
    [Foldout("Levels", true)]
    public GameObject[] Levels;

    [Foldout("Hault Sprites", true)]
    public Sprite[] haultSprites;

    /// <summary>
    /// One object per level, also indexed by LEVEL_ID. ResetScene expects each entry to have an
    /// Animator and at least two children. It hides all of them and then shows only the current
    /// level's bar.
    /// </summary>
    [Foldout("Differences Bar", true)]
    public GameObject[] bar;

    /// <summary>
    /// Marks which difference indexes are taken, either found through ActivateDifference or claimed
    /// by a hint through SearchRecord. Start replaces it with a ten-slot array, so difference
    /// indexes used with it must be 0 to 9.
    /// </summary>
    [Foldout("Activated Difference Indexes", true)]
    public bool[] record;

    /// <summary>
    /// hints_N belongs to level N and is indexed by difference index. Hint switches one on,
    /// ActivateDifference switches it off when that difference is found, and ResetScene hides all
    /// of the current level's hints.
    /// </summary>
    [Foldout("Hints", true)]
    public GameObject[] hints_0;
    public GameObject[] hints_1;
    public GameObject[] hints_2;
    public GameObject[] hints_3;
    public GameObject[] hints_4;
    public GameObject[] hints_5;
    public GameObject[] hints_6;
    public GameObject[] hints_7;
    public GameObject[] hints_8;
    public GameObject[] hints_9;
    public GameObject[] hints_10;
    public GameObject[] hints_11;
    public GameObject[] hints_12;
    public GameObject[] hints_13;
    public GameObject[] hints_14;
    public GameObject[] hints_15;
    public GameObject[] hints_16;
    public GameObject[] hints_17;
    public GameObject[] hints_18;
    public GameObject[] hints_19;
    public GameObject[] hints_20;
    public GameObject[] hints_21;
    public GameObject[] hints_22;
    public GameObject[] hints_23;
    public GameObject[] hints_24;
    public GameObject[] hints_25;

    /// <summary>
    /// remaining_N and found_N for level N fill in discovery order, not by difference index. The
    /// k-th find hides remaining_N[k-1] and shows found_N[k-1]. ResetScene walks found_N using
    /// remaining_N's length, so found_N must be at least as long as remaining_N.
    /// </summary>
    [Foldout("Remaining Differences", true)]
    public GameObject[] remaining_0;
    public GameObject[] remaining_1;
    public GameObject[] remaining_2;
    public GameObject[] remaining_3;
    public GameObject[] remaining_4;
    public GameObject[] remaining_5;
    public GameObject[] remaining_6;
    public GameObject[] remaining_7;
    public GameObject[] remaining_8;
    public GameObject[] remaining_9;
    public GameObject[] remaining_10;
    public GameObject[] remaining_11;
    public GameObject[] remaining_12;
    public GameObject[] remaining_13;
    public GameObject[] remaining_14;
    public GameObject[] remaining_15;
    public GameObject[] remaining_16;
    public GameObject[] remaining_17;
    public GameObject[] remaining_18;
    public GameObject[] remaining_19;
    public GameObject[] remaining_20;
    public GameObject[] remaining_21;
    public GameObject[] remaining_22;
    public GameObject[] remaining_23;
    public GameObject[] remaining_24;
    public GameObject[] remaining_25;

    /// <summary>
    /// Counterparts of remaining_N. After ResetScene all of them are hidden, and each find shows
    /// exactly one more.
    /// </summary>
    [Foldout("Found Differences", true)]
    public GameObject[] found_0;
    public GameObject[] found_1;
    public GameObject[] found_2;
    public GameObject[] found_3;
    public GameObject[] found_4;
    public GameObject[] found_5;
    public GameObject[] found_6;
    public GameObject[] found_7;
    public GameObject[] found_8;
    public GameObject[] found_9;
    public GameObject[] found_10;
    public GameObject[] found_11;
    public GameObject[] found_12;
    public GameObject[] found_13;
    public GameObject[] found_14;
    public GameObject[] found_15;
    public GameObject[] found_16;
    public GameObject[] found_17;
    public GameObject[] found_18;
    public GameObject[] found_19;
    public GameObject[] found_20;
    public GameObject[] found_21;
    public GameObject[] found_22;
    public GameObject[] found_23;
    public GameObject[] found_24;
    public GameObject[] found_25;
    
    /// <summary>
    /// bottom_differences_Lvl_N[i] and top_differences_Lvl_N[i] are the two views of difference i
    /// in level N. Each needs an Image, a BoxCollider2D and an Animator. Both loops index the top
    /// array with the bottom array's length, so the top array must be at least as long.
    /// </summary>
    [Foldout("Bottom Differences", true)]
    public GameObject[] bottom_differences_Lvl_0;
    public GameObject[] bottom_differences_Lvl_1;
    public GameObject[] bottom_differences_Lvl_2;
    public GameObject[] bottom_differences_Lvl_3;
    public GameObject[] bottom_differences_Lvl_4;
    public GameObject[] bottom_differences_Lvl_5;
    public GameObject[] bottom_differences_Lvl_6;
    public GameObject[] bottom_differences_Lvl_7;
    public GameObject[] bottom_differences_Lvl_8;
    public GameObject[] bottom_differences_Lvl_9;
    public GameObject[] bottom_differences_Lvl_10;
    public GameObject[] bottom_differences_Lvl_11;
    public GameObject[] bottom_differences_Lvl_12;
    public GameObject[] bottom_differences_Lvl_13;
    public GameObject[] bottom_differences_Lvl_14;
    public GameObject[] bottom_differences_Lvl_15;
    public GameObject[] bottom_differences_Lvl_16;
    public GameObject[] bottom_differences_Lvl_17;
    public GameObject[] bottom_differences_Lvl_18;
    public GameObject[] bottom_differences_Lvl_19;
    public GameObject[] bottom_differences_Lvl_20;
    public GameObject[] bottom_differences_Lvl_21;
    public GameObject[] bottom_differences_Lvl_22;
    public GameObject[] bottom_differences_Lvl_23;
    public GameObject[] bottom_differences_Lvl_24;
    public GameObject[] bottom_differences_Lvl_25;

    /// <summary>
    /// Each entry is revealed and locked together with the bottom entry of the same index in
    /// ActivateDifference, and reset together with it in ResetScene.
    /// </summary>
    [Foldout("Top Differences", true)]
    public GameObject[] top_differences_Lvl_0;
    public GameObject[] top_differences_Lvl_1;
    public GameObject[] top_differences_Lvl_2;
    public GameObject[] top_differences_Lvl_3;
    public GameObject[] top_differences_Lvl_4;
    public GameObject[] top_differences_Lvl_5;
    public GameObject[] top_differences_Lvl_6;
    public GameObject[] top_differences_Lvl_7;
    public GameObject[] top_differences_Lvl_8;
    public GameObject[] top_differences_Lvl_9;
    public GameObject[] top_differences_Lvl_10;
    public GameObject[] top_differences_Lvl_11;
    public GameObject[] top_differences_Lvl_12;
    public GameObject[] top_differences_Lvl_13;
    public GameObject[] top_differences_Lvl_14;
    public GameObject[] top_differences_Lvl_15;
    public GameObject[] top_differences_Lvl_16;
    public GameObject[] top_differences_Lvl_17;
    public GameObject[] top_differences_Lvl_18;
    public GameObject[] top_differences_Lvl_19;
    public GameObject[] top_differences_Lvl_20;
    public GameObject[] top_differences_Lvl_21;
    public GameObject[] top_differences_Lvl_22;
    public GameObject[] top_differences_Lvl_23;
    public GameObject[] top_differences_Lvl_24;
    public GameObject[] top_differences_Lvl_25;

    /// <summary>
    /// Static, so it is shared by every GameManager and keeps its value across scene loads;
    /// ResetScene sets it back to -1. It is incremented before use: the first find makes it 0, a
    /// valid slot index, and the tenth makes it 9, which ends the level.
    /// </summary>
    public static int differCount = -1;
    /// <summary>
    /// Also static. It counts hints granted since the last ResetScene. Hint grants a new one only
    /// while this is 0 to 9, so at most ten hints are given per reset.
    /// </summary>
    public static int hint = 0;

    void Start()
    {
        // Created before ResetScene runs because ResetScene loops over record.Length. This also
        // replaces whatever length the inspector gave the array, fixing it at ten slots.
        record = new bool[10];

        // ResetScene hides every entry in Levels, so it must run before the current level is shown
        // below. Run afterwards, it would hide that level again.
        ResetScene();

        // PlayerPrefs.GetInt returns 0 when the key is missing, so if no level id was ever stored,
        // level 0 opens.
        int level_id = PlayerPrefs.GetInt(Constants.LEVEL_ID);

        // The id must be a valid index into Levels. ResetScene has already indexed bar with the
        // same value, so it must be valid there too.
        Levels[level_id].SetActive(true);

        // FindGameObjectWithTag only finds active objects, so an object tagged Touch must be
        // active at this moment. If none is found, touch becomes null and the next line throws.
        touch = GameObject.FindGameObjectWithTag("Touch");
        touch.SetActive(true);
    }

    void Update()
    {

    }

    /// <summary>
    /// Restores the current level to its unplayed state. It clears the static counters and record,
    /// hides every level and bar, then resets only the arrays of the level in LEVEL_ID and shows
    /// that level's bar. It does not show Levels[lvl] itself; Start does that after calling it.
    /// </summary>
    public void ResetScene()
    {
        // Hidden here because AsyncLoadLevelSelection shows it while leaving, and a fresh level
        // should start without it.
        loadingCanvas.SetActive(false);

        // Back to -1 so that the next ActivateDifference increments it to 0 and
        // DifferencesIdentified fills slot 0 first.
        GameManager.differCount = -1;
        GameManager.hint = 0;

        // Clearing every flag lets SearchRecord start again from index 0, so the first hint after
        // a reset points at difference 0 unless it is found by then.
        for (int i = 0; i < record.Length; i++)
        {
            record[i] = false;
        }

        // Hides every level so that only the one Start shows afterwards is visible. An unassigned
        // entry in Levels throws here.
        for (int i = 0; i < Levels.Length; i++)
        {
            Levels[i].SetActive(false);
        }

        // Read after the generic resets. The switch below and the final bar line then both use the
        // same id that Start shows.
        int lvl = PlayerPrefs.GetInt(Constants.LEVEL_ID);

        for (int i = 0; i < bar.Length; i++)
        {
            // With the Animator disabled, the bar stays in whatever pose it had. ChangeBarState
            // re-enables it only for the current level and only for a fixed time.
            bar[i].GetComponent<Animator>().enabled = false;

            // Both children are hidden on every bar, including the current one. GetChild throws if
            // a bar has fewer than two children, so each bar object needs at least two.
            bar[i].transform.GetChild(0).gameObject.SetActive(false);
            bar[i].transform.GetChild(1).gameObject.SetActive(false);

            // The current level's bar is hidden here too; the last line of this method shows it
            // again.
            bar[i].SetActive(false);
        }

        // Only the current level's arrays are reset, and other levels stay hidden. An id outside 0
        // to 25 goes to default and resets no per-level arrays, but bar[lvl] below still runs.
        switch (lvl)
        {
            case 0:
                for (int i = 0; i < bottom_differences_Lvl_0.Length; i++)
                {
                    // Image off hides the marker, BoxCollider2D on makes it receive 2D physics
                    // hits again, and Animator off stops its animation. These are the opposite of
                    // the settings ActivateDifference applies.
                    bottom_differences_Lvl_0[i].GetComponent<Image>().enabled = false;
                    bottom_differences_Lvl_0[i].GetComponent<BoxCollider2D>().enabled = true;
                    bottom_differences_Lvl_0[i].GetComponent<Animator>().enabled = false;

                    // Uses the bottom array's loop bound. A top array shorter than the bottom
                    // array throws IndexOutOfRangeException here.
                    top_differences_Lvl_0[i].GetComponent<Animator>().enabled = false;
                    top_differences_Lvl_0[i].GetComponent<Image>().enabled = false;
                    top_differences_Lvl_0[i].GetComponent<BoxCollider2D>().enabled = true;
                }

                // Shows every remaining marker and hides its found twin, so the row shows zero
                // found, matching differCount at -1.
                for (int i = 0; i < remaining_0.Length; i++)
                {
                    remaining_0[i].SetActive(true);
                    // Indexed with remaining_0's bound, so found_0 needs at least as many entries.
                    found_0[i].SetActive(false);
                }

                // Hides any hint left on from an earlier play of this level, since Hint shows
                // hints with SetActive(true) and nothing else turns them off apart from a find.
                for (int i = 0; i < hints_0.Length; i++)
                {
                    hints_0[i].SetActive(false);
                }

                break;

            // Level 1 repeats the level 0 reset on its own arrays. Every case through 25 follows
            // the same pattern, so a change to one case has to be made in all of them.
            case 1:
                for (int i = 0; i < bottom_differences_Lvl_1.Length; i++)
                {
                    bottom_differences_Lvl_1[i].GetComponent<Image>().enabled = false;
                    bottom_differences_Lvl_1[i].GetComponent<BoxCollider2D>().enabled = true;
                    bottom_differences_Lvl_1[i].GetComponent<Animator>().enabled = false;

                    top_differences_Lvl_1[i].GetComponent<Animator>().enabled = false;
                    top_differences_Lvl_1[i].GetComponent<Image>().enabled = false;
                    top_differences_Lvl_1[i].GetComponent<BoxCollider2D>().enabled = true;
                }

                for (int i = 0; i < remaining_1.Length; i++)
                {
                    remaining_1[i].SetActive(true);
                    found_1[i].SetActive(false);
                }

                for (int i = 0; i < hints_1.Length; i++)
                {
                    hints_1[i].SetActive(false);
                }

                break;

            case 2:
                for (int i = 0; i < bottom_differences_Lvl_2.Length; i++)
                {
                    bottom_differences_Lvl_2[i].GetComponent<Image>().enabled = false;
                    bottom_differences_Lvl_2[i].GetComponent<BoxCollider2D>().enabled = true;
                    bottom_differences_Lvl_2[i].GetComponent<Animator>().enabled = false;

                    top_differences_Lvl_2[i].GetComponent<Animator>().enabled = false;
                    top_differences_Lvl_2[i].GetComponent<Image>().enabled = false;
                    top_differences_Lvl_2[i].GetComponent<BoxCollider2D>().enabled = true;
                }

                for (int i = 0; i < remaining_2.Length; i++)
                {
                    remaining_2[i].SetActive(true);
                    found_2[i].SetActive(false);
                }

                for (int i = 0; i < hints_2.Length; i++)
                {
                    hints_2[i].SetActive(false);
                }

                break;

            case 3:
                for (int i = 0; i < bottom_differences_Lvl_3.Length; i++)
                {
                    bottom_differences_Lvl_3[i].GetComponent<Image>().enabled = false;
                    bottom_differences_Lvl_3[i].GetComponent<BoxCollider2D>().enabled = true;
                    bottom_differences_Lvl_3[i].GetComponent<Animator>().enabled = false;

                    top_differences_Lvl_3[i].GetComponent<Animator>().enabled = false;
                    top_differences_Lvl_3[i].GetComponent<Image>().enabled = false;
                    top_differences_Lvl_3[i].GetComponent<BoxCollider2D>().enabled = true;
                }

                for (int i = 0; i < remaining_3.Length; i++)
                {
                    remaining_3[i].SetActive(true);
                    found_3[i].SetActive(false);
                }

                for (int i = 0; i < hints_3.Length; i++)
                {
                    hints_3[i].SetActive(false);
                }

                break;

            case 4:
                for (int i = 0; i < bottom_differences_Lvl_4.Length; i++)
                {
                    bottom_differences_Lvl_4[i].GetComponent<Image>().enabled = false;
                    bottom_differences_Lvl_4[i].GetComponent<BoxCollider2D>().enabled = true;
                    bottom_differences_Lvl_4[i].GetComponent<Animator>().enabled = false;

                    top_differences_Lvl_4[i].GetComponent<Animator>().enabled = false;
                    top_differences_Lvl_4[i].GetComponent<Image>().enabled = false;
                    top_differences_Lvl_4[i].GetComponent<BoxCollider2D>().enabled = true;
                }

                for (int i = 0; i < remaining_4.Length; i++)
                {
                    remaining_4[i].SetActive(true);
                    found_4[i].SetActive(false);
                }

                for (int i = 0; i < hints_4.Length; i++)
                {
                    hints_4[i].SetActive(false);
                }

                break;

            case 5:
                for (int i = 0; i < bottom_differences_Lvl_5.Length; i++)
                {
                    bottom_differences_Lvl_5[i].GetComponent<Image>().enabled = false;
                    bottom_differences_Lvl_5[i].GetComponent<BoxCollider2D>().enabled = true;
                    bottom_differences_Lvl_5[i].GetComponent<Animator>().enabled = false;

                    top_differences_Lvl_5[i].GetComponent<Animator>().enabled = false;
                    top_differences_Lvl_5[i].GetComponent<Image>().enabled = false;
                    top_differences_Lvl_5[i].GetComponent<BoxCollider2D>().enabled = true;
                }

                for (int i = 0; i < remaining_5.Length; i++)
                {
                    remaining_5[i].SetActive(true);
                    found_5[i].SetActive(false);
                }

                for (int i = 0; i < hints_5.Length; i++)
                {
                    hints_5[i].SetActive(false);
                }

                break;

            case 6:
                for (int i = 0; i < bottom_differences_Lvl_6.Length; i++)
                {
                    bottom_differences_Lvl_6[i].GetComponent<Image>().enabled = false;
                    bottom_differences_Lvl_6[i].GetComponent<BoxCollider2D>().enabled = true;
                    bottom_differences_Lvl_6[i].GetComponent<Animator>().enabled = false;

                    top_differences_Lvl_6[i].GetComponent<Animator>().enabled = false;
                    top_differences_Lvl_6[i].GetComponent<Image>().enabled = false;
                    top_differences_Lvl_6[i].GetComponent<BoxCollider2D>().enabled = true;
                }

                for (int i = 0; i < remaining_6.Length; i++)
                {
                    remaining_6[i].SetActive(true);
                    found_6[i].SetActive(false);
                }

                for (int i = 0; i < hints_6.Length; i++)
                {
                    hints_6[i].SetActive(false);
                }

                break;

            case 7:
                for (int i = 0; i < bottom_differences_Lvl_7.Length; i++)
                {
                    bottom_differences_Lvl_7[i].GetComponent<Image>().enabled = false;
                    bottom_differences_Lvl_7[i].GetComponent<BoxCollider2D>().enabled = true;
                    bottom_differences_Lvl_7[i].GetComponent<Animator>().enabled = false;

                    top_differences_Lvl_7[i].GetComponent<Animator>().enabled = false;
                    top_differences_Lvl_7[i].GetComponent<Image>().enabled = false;
                    top_differences_Lvl_7[i].GetComponent<BoxCollider2D>().enabled = true;
                }

                for (int i = 0; i < remaining_7.Length; i++)
                {
                    remaining_7[i].SetActive(true);
                    found_7[i].SetActive(false);
                }

                for (int i = 0; i < hints_7.Length; i++)
                {
                    hints_7[i].SetActive(false);
                }

                break;

            case 8:
                for (int i = 0; i < bottom_differences_Lvl_8.Length; i++)
                {
                    bottom_differences_Lvl_8[i].GetComponent<Image>().enabled = false;
                    bottom_differences_Lvl_8[i].GetComponent<BoxCollider2D>().enabled = true;
                    bottom_differences_Lvl_8[i].GetComponent<Animator>().enabled = false;

                    top_differences_Lvl_8[i].GetComponent<Animator>().enabled = false;
                    top_differences_Lvl_8[i].GetComponent<Image>().enabled = false;
                    top_differences_Lvl_8[i].GetComponent<BoxCollider2D>().enabled = true;
                }

                for (int i = 0; i < remaining_8.Length; i++)
                {
                    remaining_8[i].SetActive(true);
                    found_8[i].SetActive(false);
                }

                for (int i = 0; i < hints_8.Length; i++)
                {
                    hints_8[i].SetActive(false);
                }

                break;

            case 9:
                for (int i = 0; i < bottom_differences_Lvl_9.Length; i++)
                {
                    bottom_differences_Lvl_9[i].GetComponent<Image>().enabled = false;
                    bottom_differences_Lvl_9[i].GetComponent<BoxCollider2D>().enabled = true;
                    bottom_differences_Lvl_9[i].GetComponent<Animator>().enabled = false;

                    top_differences_Lvl_9[i].GetComponent<Animator>().enabled = false;
                    top_differences_Lvl_9[i].GetComponent<Image>().enabled = false;
                    top_differences_Lvl_9[i].GetComponent<BoxCollider2D>().enabled = true;
                }

                for (int i = 0; i < remaining_9.Length; i++)
                {
                    remaining_9[i].SetActive(true);
                    found_9[i].SetActive(false);
                }

                for (int i = 0; i < hints_9.Length; i++)
                {
                    hints_9[i].SetActive(false);
                }

                break;

            case 10:
                for (int i = 0; i < bottom_differences_Lvl_10.Length; i++)
                {
                    bottom_differences_Lvl_10[i].GetComponent<Image>().enabled = false;
                    bottom_differences_Lvl_10[i].GetComponent<BoxCollider2D>().enabled = true;
                    bottom_differences_Lvl_10[i].GetComponent<Animator>().enabled = false;

                    top_differences_Lvl_10[i].GetComponent<Animator>().enabled = false;
                    top_differences_Lvl_10[i].GetComponent<Image>().enabled = false;
                    top_differences_Lvl_10[i].GetComponent<BoxCollider2D>().enabled = true;
                }

                for (int i = 0; i < remaining_10.Length; i++)
                {
                    remaining_10[i].SetActive(true);
                    found_10[i].SetActive(false);
                }

                for (int i = 0; i < hints_10.Length; i++)
                {
                    hints_10[i].SetActive(false);
                }

                break;

            case 11:
                for (int i = 0; i < bottom_differences_Lvl_11.Length; i++)
                {
                    bottom_differences_Lvl_11[i].GetComponent<Image>().enabled = false;
                    bottom_differences_Lvl_11[i].GetComponent<BoxCollider2D>().enabled = true;
                    bottom_differences_Lvl_11[i].GetComponent<Animator>().enabled = false;

                    top_differences_Lvl_11[i].GetComponent<Animator>().enabled = false;
                    top_differences_Lvl_11[i].GetComponent<Image>().enabled = false;
                    top_differences_Lvl_11[i].GetComponent<BoxCollider2D>().enabled = true;
                }

                for (int i = 0; i < remaining_11.Length; i++)
                {
                    remaining_11[i].SetActive(true);
                    found_11[i].SetActive(false);
                }

                for (int i = 0; i < hints_11.Length; i++)
                {
                    hints_11[i].SetActive(false);
                }

                break;

            case 12:
                for (int i = 0; i < bottom_differences_Lvl_12.Length; i++)
                {
                    bottom_differences_Lvl_12[i].GetComponent<Image>().enabled = false;
                    bottom_differences_Lvl_12[i].GetComponent<BoxCollider2D>().enabled = true;
                    bottom_differences_Lvl_12[i].GetComponent<Animator>().enabled = false;

                    top_differences_Lvl_12[i].GetComponent<Animator>().enabled = false;
                    top_differences_Lvl_12[i].GetComponent<Image>().enabled = false;
                    top_differences_Lvl_12[i].GetComponent<BoxCollider2D>().enabled = true;
                }

                for (int i = 0; i < remaining_12.Length; i++)
                {
                    remaining_12[i].SetActive(true);
                    found_12[i].SetActive(false);
                }

                for (int i = 0; i < hints_12.Length; i++)
                {
                    hints_12[i].SetActive(false);
                }

                break;

            case 13:
                for (int i = 0; i < bottom_differences_Lvl_13.Length; i++)
                {
                    bottom_differences_Lvl_13[i].GetComponent<Image>().enabled = false;
                    bottom_differences_Lvl_13[i].GetComponent<BoxCollider2D>().enabled = true;
                    bottom_differences_Lvl_13[i].GetComponent<Animator>().enabled = false;

                    top_differences_Lvl_13[i].GetComponent<Animator>().enabled = false;
                    top_differences_Lvl_13[i].GetComponent<Image>().enabled = false;
                    top_differences_Lvl_13[i].GetComponent<BoxCollider2D>().enabled = true;
                }

                for (int i = 0; i < remaining_13.Length; i++)
                {
                    remaining_13[i].SetActive(true);
                    found_13[i].SetActive(false);
                }

                for (int i = 0; i < hints_13.Length; i++)
                {
                    hints_13[i].SetActive(false);
                }

                break;

            case 14:
                for (int i = 0; i < bottom_differences_Lvl_14.Length; i++)
                {
                    bottom_differences_Lvl_14[i].GetComponent<Image>().enabled = false;
                    bottom_differences_Lvl_14[i].GetComponent<BoxCollider2D>().enabled = true;
                    bottom_differences_Lvl_14[i].GetComponent<Animator>().enabled = false;

                    top_differences_Lvl_14[i].GetComponent<Animator>().enabled = false;
                    top_differences_Lvl_14[i].GetComponent<Image>().enabled = false;
                    top_differences_Lvl_14[i].GetComponent<BoxCollider2D>().enabled = true;
                }

                for (int i = 0; i < remaining_14.Length; i++)
                {
                    remaining_14[i].SetActive(true);
                    found_14[i].SetActive(false);
                }

                for (int i = 0; i < hints_14.Length; i++)
                {
                    hints_14[i].SetActive(false);
                }

                break;

            case 15:
                for (int i = 0; i < bottom_differences_Lvl_15.Length; i++)
                {
                    bottom_differences_Lvl_15[i].GetComponent<Image>().enabled = false;
                    bottom_differences_Lvl_15[i].GetComponent<BoxCollider2D>().enabled = true;
                    bottom_differences_Lvl_15[i].GetComponent<Animator>().enabled = false;

                    top_differences_Lvl_15[i].GetComponent<Animator>().enabled = false;
                    top_differences_Lvl_15[i].GetComponent<Image>().enabled = false;
                    top_differences_Lvl_15[i].GetComponent<BoxCollider2D>().enabled = true;
                }

                for (int i = 0; i < remaining_15.Length; i++)
                {
                    remaining_15[i].SetActive(true);
                    found_15[i].SetActive(false);
                }

                for (int i = 0; i < hints_15.Length; i++)
                {
                    hints_15[i].SetActive(false);
                }

                break;

            case 16:
                for (int i = 0; i < bottom_differences_Lvl_16.Length; i++)
                {
                    bottom_differences_Lvl_16[i].GetComponent<Image>().enabled = false;
                    bottom_differences_Lvl_16[i].GetComponent<BoxCollider2D>().enabled = true;
                    bottom_differences_Lvl_16[i].GetComponent<Animator>().enabled = false;

                    top_differences_Lvl_16[i].GetComponent<Animator>().enabled = false;
                    top_differences_Lvl_16[i].GetComponent<Image>().enabled = false;
                    top_differences_Lvl_16[i].GetComponent<BoxCollider2D>().enabled = true;
                }

                for (int i = 0; i < remaining_16.Length; i++)
                {
                    remaining_16[i].SetActive(true);
                    found_16[i].SetActive(false);
                }

                for (int i = 0; i < hints_16.Length; i++)
                {
                    hints_16[i].SetActive(false);
                }

                break;

            case 17:
                for (int i = 0; i < bottom_differences_Lvl_17.Length; i++)
                {
                    bottom_differences_Lvl_17[i].GetComponent<Image>().enabled = false;
                    bottom_differences_Lvl_17[i].GetComponent<BoxCollider2D>().enabled = true;
                    bottom_differences_Lvl_17[i].GetComponent<Animator>().enabled = false;

                    top_differences_Lvl_17[i].GetComponent<Animator>().enabled = false;
                    top_differences_Lvl_17[i].GetComponent<Image>().enabled = false;
                    top_differences_Lvl_17[i].GetComponent<BoxCollider2D>().enabled = true;
                }

                for (int i = 0; i < remaining_17.Length; i++)
                {
                    remaining_17[i].SetActive(true);
                    found_17[i].SetActive(false);
                }

                for (int i = 0; i < hints_17.Length; i++)
                {
                    hints_17[i].SetActive(false);
                }

                break;

            case 18:
                for (int i = 0; i < bottom_differences_Lvl_18.Length; i++)
                {
                    bottom_differences_Lvl_18[i].GetComponent<Image>().enabled = false;
                    bottom_differences_Lvl_18[i].GetComponent<BoxCollider2D>().enabled = true;
                    bottom_differences_Lvl_18[i].GetComponent<Animator>().enabled = false;

                    top_differences_Lvl_18[i].GetComponent<Animator>().enabled = false;
                    top_differences_Lvl_18[i].GetComponent<Image>().enabled = false;
                    top_differences_Lvl_18[i].GetComponent<BoxCollider2D>().enabled = true;
                }

                for (int i = 0; i < remaining_18.Length; i++)
                {
                    remaining_18[i].SetActive(true);
                    found_18[i].SetActive(false);
                }

                for (int i = 0; i < hints_18.Length; i++)
                {
                    hints_18[i].SetActive(false);
                }

                break;

            case 19:
                for (int i = 0; i < bottom_differences_Lvl_19.Length; i++)
                {
                    bottom_differences_Lvl_19[i].GetComponent<Image>().enabled = false;
                    bottom_differences_Lvl_19[i].GetComponent<BoxCollider2D>().enabled = true;
                    bottom_differences_Lvl_19[i].GetComponent<Animator>().enabled = false;

                    top_differences_Lvl_19[i].GetComponent<Animator>().enabled = false;
                    top_differences_Lvl_19[i].GetComponent<Image>().enabled = false;
                    top_differences_Lvl_19[i].GetComponent<BoxCollider2D>().enabled = true;
                }

                for (int i = 0; i < remaining_19.Length; i++)
                {
                    remaining_19[i].SetActive(true);
                    found_19[i].SetActive(false);
                }

                for (int i = 0; i < hints_19.Length; i++)
                {
                    hints_19[i].SetActive(false);
                }

                break;

            case 20:
                for (int i = 0; i < bottom_differences_Lvl_20.Length; i++)
                {
                    bottom_differences_Lvl_20[i].GetComponent<Image>().enabled = false;
                    bottom_differences_Lvl_20[i].GetComponent<BoxCollider2D>().enabled = true;
                    bottom_differences_Lvl_20[i].GetComponent<Animator>().enabled = false;

                    top_differences_Lvl_20[i].GetComponent<Animator>().enabled = false;
                    top_differences_Lvl_20[i].GetComponent<Image>().enabled = false;
                    top_differences_Lvl_20[i].GetComponent<BoxCollider2D>().enabled = true;
                }

                for (int i = 0; i < remaining_20.Length; i++)
                {
                    remaining_20[i].SetActive(true);
                    found_20[i].SetActive(false);
                }

                for (int i = 0; i < hints_20.Length; i++)
                {
                    hints_20[i].SetActive(false);
                }

                break;

            case 21:
                for (int i = 0; i < bottom_differences_Lvl_21.Length; i++)
                {
                    bottom_differences_Lvl_21[i].GetComponent<Image>().enabled = false;
                    bottom_differences_Lvl_21[i].GetComponent<BoxCollider2D>().enabled = true;
                    bottom_differences_Lvl_21[i].GetComponent<Animator>().enabled = false;

                    top_differences_Lvl_21[i].GetComponent<Animator>().enabled = false;
                    top_differences_Lvl_21[i].GetComponent<Image>().enabled = false;
                    top_differences_Lvl_21[i].GetComponent<BoxCollider2D>().enabled = true;
                }

                for (int i = 0; i < remaining_21.Length; i++)
                {
                    remaining_21[i].SetActive(true);
                    found_21[i].SetActive(false);
                }

                for (int i = 0; i < hints_21.Length; i++)
                {
                    hints_21[i].SetActive(false);
                }

                break;

            case 22:
                for (int i = 0; i < bottom_differences_Lvl_22.Length; i++)
                {
                    bottom_differences_Lvl_22[i].GetComponent<Image>().enabled = false;
                    bottom_differences_Lvl_22[i].GetComponent<BoxCollider2D>().enabled = true;
                    bottom_differences_Lvl_22[i].GetComponent<Animator>().enabled = false;

                    top_differences_Lvl_22[i].GetComponent<Animator>().enabled = false;
                    top_differences_Lvl_22[i].GetComponent<Image>().enabled = false;
                    top_differences_Lvl_22[i].GetComponent<BoxCollider2D>().enabled = true;
                }

                for (int i = 0; i < remaining_22.Length; i++)
                {
                    remaining_22[i].SetActive(true);
                    found_22[i].SetActive(false);
                }

                for (int i = 0; i < hints_22.Length; i++)
                {
                    hints_22[i].SetActive(false);
                }

                break;

            case 23:
                for (int i = 0; i < bottom_differences_Lvl_23.Length; i++)
                {
                    bottom_differences_Lvl_23[i].GetComponent<Image>().enabled = false;
                    bottom_differences_Lvl_23[i].GetComponent<BoxCollider2D>().enabled = true;
                    bottom_differences_Lvl_23[i].GetComponent<Animator>().enabled = false;

                    top_differences_Lvl_23[i].GetComponent<Animator>().enabled = false;
                    top_differences_Lvl_23[i].GetComponent<Image>().enabled = false;
                    top_differences_Lvl_23[i].GetComponent<BoxCollider2D>().enabled = true;
                }

                for (int i = 0; i < remaining_23.Length; i++)
                {
                    remaining_23[i].SetActive(true);
                    found_23[i].SetActive(false);
                }

                for (int i = 0; i < hints_23.Length; i++)
                {
                    hints_23[i].SetActive(false);
                }

                break;

            case 24:
                for (int i = 0; i < bottom_differences_Lvl_24.Length; i++)
                {
                    bottom_differences_Lvl_24[i].GetComponent<Image>().enabled = false;
                    bottom_differences_Lvl_24[i].GetComponent<BoxCollider2D>().enabled = true;
                    bottom_differences_Lvl_24[i].GetComponent<Animator>().enabled = false;

                    top_differences_Lvl_24[i].GetComponent<Animator>().enabled = false;
                    top_differences_Lvl_24[i].GetComponent<Image>().enabled = false;
                    top_differences_Lvl_24[i].GetComponent<BoxCollider2D>().enabled = true;
                }

                for (int i = 0; i < remaining_24.Length; i++)
                {
                    remaining_24[i].SetActive(true);
                    found_24[i].SetActive(false);
                }

                for (int i = 0; i < hints_24.Length; i++)
                {
                    hints_24[i].SetActive(false);
                }

                break;

            case 25:
                for (int i = 0; i < bottom_differences_Lvl_25.Length; i++)
                {
                    bottom_differences_Lvl_25[i].GetComponent<Image>().enabled = false;
                    bottom_differences_Lvl_25[i].GetComponent<BoxCollider2D>().enabled = true;
                    bottom_differences_Lvl_25[i].GetComponent<Animator>().enabled = false;

                    top_differences_Lvl_25[i].GetComponent<Animator>().enabled = false;
                    top_differences_Lvl_25[i].GetComponent<Image>().enabled = false;
                    top_differences_Lvl_25[i].GetComponent<BoxCollider2D>().enabled = true;
                }

                for (int i = 0; i < remaining_25.Length; i++)
                {
                    remaining_25[i].SetActive(true);
                    found_25[i].SetActive(false);
                }

                for (int i = 0; i < hints_25.Length; i++)
                {
                    hints_25[i].SetActive(false);
                }

                break;

            // Ids with no case reset nothing in this switch.
            default:
                break;

        }

        // Runs after the switch for every id, so lvl must be a valid index into bar even when no
        // case matched. This bar is the only one left visible.
        bar[lvl].SetActive(true);
    }

    /// <summary>
    /// Handles one found difference of the current level. i indexes that level's bottom, top and
    /// hints arrays as well as record, so it must be 0 to 9. Nothing checks record[i] first, so
    /// each index should be passed once. The colliders disabled below stop further 2D physics hits
    /// on the pair.
    /// </summary>
    public void ActivateDifference(int i)
    {
        // FindObjectOfType searches the loaded scene on every call, so an AudioManager must exist
        // there or this line throws before any state changes.
        FindObjectOfType<AudioManager>().Play(Constants.POSITIVE_SOUND);

        // Read again instead of cached. It matches the id Start used as long as nothing rewrites
        // LEVEL_ID while the level is open.
        int lvl = PlayerPrefs.GetInt(Constants.LEVEL_ID);

        // The per-level switch chooses which array set receives index i. Every case applies the
        // same six settings and hint check.
        switch (lvl)
        {
            case 0:

                // Image on reveals the marker, BoxCollider2D off stops further hits on it, and
                // Animator on plays its animation. These are the opposite of the settings
                // ResetScene applies.
                bottom_differences_Lvl_0[i].GetComponent<Image>().enabled = true;
                bottom_differences_Lvl_0[i].GetComponent<BoxCollider2D>().enabled = false;
                bottom_differences_Lvl_0[i].GetComponent<Animator>().enabled = true;

                // The top view gets the same three settings, so both halves of the pair show the
                // found state together.
                top_differences_Lvl_0[i].GetComponent<Animator>().enabled = true;
                top_differences_Lvl_0[i].GetComponent<Image>().enabled = true;
                top_differences_Lvl_0[i].GetComponent<BoxCollider2D>().enabled = false;

                // Hides a hint shown by Hint for this index. The activeInHierarchy test skips the
                // call only when the hint or one of its parents is already inactive.
                if(hints_0[i].activeInHierarchy)
                {
                    hints_0[i].SetActive(false);
                }

                break;

            // Levels 1 to 25 repeat the level 0 steps on their own arrays with the same index i.
            case 1:

                bottom_differences_Lvl_1[i].GetComponent<Image>().enabled = true;
                bottom_differences_Lvl_1[i].GetComponent<BoxCollider2D>().enabled = false;
                bottom_differences_Lvl_1[i].GetComponent<Animator>().enabled = true;

                top_differences_Lvl_1[i].GetComponent<Animator>().enabled = true;
                top_differences_Lvl_1[i].GetComponent<Image>().enabled = true;
                top_differences_Lvl_1[i].GetComponent<BoxCollider2D>().enabled = false;

                if (hints_1[i].activeInHierarchy)
                {
                    hints_1[i].SetActive(false);
                }

                break;

            case 2:

                bottom_differences_Lvl_2[i].GetComponent<Image>().enabled = true;
                bottom_differences_Lvl_2[i].GetComponent<BoxCollider2D>().enabled = false;
                bottom_differences_Lvl_2[i].GetComponent<Animator>().enabled = true;

                top_differences_Lvl_2[i].GetComponent<Animator>().enabled = true;
                top_differences_Lvl_2[i].GetComponent<Image>().enabled = true;
                top_differences_Lvl_2[i].GetComponent<BoxCollider2D>().enabled = false;

                if (hints_2[i].activeInHierarchy)
                {
                    hints_2[i].SetActive(false);
                }

                break;

            case 3:

                bottom_differences_Lvl_3[i].GetComponent<Image>().enabled = true;
                bottom_differences_Lvl_3[i].GetComponent<BoxCollider2D>().enabled = false;
                bottom_differences_Lvl_3[i].GetComponent<Animator>().enabled = true;

                top_differences_Lvl_3[i].GetComponent<Animator>().enabled = true;
                top_differences_Lvl_3[i].GetComponent<Image>().enabled = true;
                top_differences_Lvl_3[i].GetComponent<BoxCollider2D>().enabled = false;

                if (hints_3[i].activeInHierarchy)
                {
                    hints_3[i].SetActive(false);
                }

                break;

            case 4:

                bottom_differences_Lvl_4[i].GetComponent<Image>().enabled = true;
                bottom_differences_Lvl_4[i].GetComponent<BoxCollider2D>().enabled = false;
                bottom_differences_Lvl_4[i].GetComponent<Animator>().enabled = true;

                top_differences_Lvl_4[i].GetComponent<Animator>().enabled = true;
                top_differences_Lvl_4[i].GetComponent<Image>().enabled = true;
                top_differences_Lvl_4[i].GetComponent<BoxCollider2D>().enabled = false;

                if (hints_4[i].activeInHierarchy)
                {
                    hints_4[i].SetActive(false);
                }

                break;

            case 5:

                bottom_differences_Lvl_5[i].GetComponent<Image>().enabled = true;
                bottom_differences_Lvl_5[i].GetComponent<BoxCollider2D>().enabled = false;
                bottom_differences_Lvl_5[i].GetComponent<Animator>().enabled = true;

                top_differences_Lvl_5[i].GetComponent<Animator>().enabled = true;
                top_differences_Lvl_5[i].GetComponent<Image>().enabled = true;
                top_differences_Lvl_5[i].GetComponent<BoxCollider2D>().enabled = false;

                if (hints_5[i].activeInHierarchy)
                {
                    hints_5[i].SetActive(false);
                }

                break;

            case 6:

                bottom_differences_Lvl_6[i].GetComponent<Image>().enabled = true;
                bottom_differences_Lvl_6[i].GetComponent<BoxCollider2D>().enabled = false;
                bottom_differences_Lvl_6[i].GetComponent<Animator>().enabled = true;

                top_differences_Lvl_6[i].GetComponent<Animator>().enabled = true;
                top_differences_Lvl_6[i].GetComponent<Image>().enabled = true;
                top_differences_Lvl_6[i].GetComponent<BoxCollider2D>().enabled = false;

                if (hints_6[i].activeInHierarchy)
                {
                    hints_6[i].SetActive(false);
                }

                break;

            case 7:

                bottom_differences_Lvl_7[i].GetComponent<Image>().enabled = true;
                bottom_differences_Lvl_7[i].GetComponent<BoxCollider2D>().enabled = false;
                bottom_differences_Lvl_7[i].GetComponent<Animator>().enabled = true;

                top_differences_Lvl_7[i].GetComponent<Animator>().enabled = true;
                top_differences_Lvl_7[i].GetComponent<Image>().enabled = true;
                top_differences_Lvl_7[i].GetComponent<BoxCollider2D>().enabled = false;

                if (hints_7[i].activeInHierarchy)
                {
                    hints_7[i].SetActive(false);
                }

                break;

            case 8:

                bottom_differences_Lvl_8[i].GetComponent<Image>().enabled = true;
                bottom_differences_Lvl_8[i].GetComponent<BoxCollider2D>().enabled = false;
                bottom_differences_Lvl_8[i].GetComponent<Animator>().enabled = true;

                top_differences_Lvl_8[i].GetComponent<Animator>().enabled = true;
                top_differences_Lvl_8[i].GetComponent<Image>().enabled = true;
                top_differences_Lvl_8[i].GetComponent<BoxCollider2D>().enabled = false;

                if (hints_8[i].activeInHierarchy)
                {
                    hints_8[i].SetActive(false);
                }

                break;

            case 9:

                bottom_differences_Lvl_9[i].GetComponent<Image>().enabled = true;
                bottom_differences_Lvl_9[i].GetComponent<BoxCollider2D>().enabled = false;
                bottom_differences_Lvl_9[i].GetComponent<Animator>().enabled = true;

                top_differences_Lvl_9[i].GetComponent<Animator>().enabled = true;
                top_differences_Lvl_9[i].GetComponent<Image>().enabled = true;
                top_differences_Lvl_9[i].GetComponent<BoxCollider2D>().enabled = false;

                if (hints_9[i].activeInHierarchy)
                {
                    hints_9[i].SetActive(false);
                }

                break;

            case 10:

                bottom_differences_Lvl_10[i].GetComponent<Image>().enabled = true;
                bottom_differences_Lvl_10[i].GetComponent<BoxCollider2D>().enabled = false;
                bottom_differences_Lvl_10[i].GetComponent<Animator>().enabled = true;

                top_differences_Lvl_10[i].GetComponent<Animator>().enabled = true;
                top_differences_Lvl_10[i].GetComponent<Image>().enabled = true;
                top_differences_Lvl_10[i].GetComponent<BoxCollider2D>().enabled = false;

                if (hints_10[i].activeInHierarchy)
                {
                    hints_10[i].SetActive(false);
                }

                break;

            case 11:

                bottom_differences_Lvl_11[i].GetComponent<Image>().enabled = true;
                bottom_differences_Lvl_11[i].GetComponent<BoxCollider2D>().enabled = false;
                bottom_differences_Lvl_11[i].GetComponent<Animator>().enabled = true;

                top_differences_Lvl_11[i].GetComponent<Animator>().enabled = true;
                top_differences_Lvl_11[i].GetComponent<Image>().enabled = true;
                top_differences_Lvl_11[i].GetComponent<BoxCollider2D>().enabled = false;

                if (hints_11[i].activeInHierarchy)
                {
                    hints_11[i].SetActive(false);
                }

                break;

            case 12:

                bottom_differences_Lvl_12[i].GetComponent<Image>().enabled = true;
                bottom_differences_Lvl_12[i].GetComponent<BoxCollider2D>().enabled = false;
                bottom_differences_Lvl_12[i].GetComponent<Animator>().enabled = true;

                top_differences_Lvl_12[i].GetComponent<Animator>().enabled = true;
                top_differences_Lvl_12[i].GetComponent<Image>().enabled = true;
                top_differences_Lvl_12[i].GetComponent<BoxCollider2D>().enabled = false;

                if (hints_12[i].activeInHierarchy)
                {
                    hints_12[i].SetActive(false);
                }

                break;

            case 13:

                bottom_differences_Lvl_13[i].GetComponent<Image>().enabled = true;
                bottom_differences_Lvl_13[i].GetComponent<BoxCollider2D>().enabled = false;
                bottom_differences_Lvl_13[i].GetComponent<Animator>().enabled = true;

                top_differences_Lvl_13[i].GetComponent<Animator>().enabled = true;
                top_differences_Lvl_13[i].GetComponent<Image>().enabled = true;
                top_differences_Lvl_13[i].GetComponent<BoxCollider2D>().enabled = false;

                if (hints_13[i].activeInHierarchy)
                {
                    hints_13[i].SetActive(false);
                }

                break;

            case 14:

                bottom_differences_Lvl_14[i].GetComponent<Image>().enabled = true;
                bottom_differences_Lvl_14[i].GetComponent<BoxCollider2D>().enabled = false;
                bottom_differences_Lvl_14[i].GetComponent<Animator>().enabled = true;

                top_differences_Lvl_14[i].GetComponent<Animator>().enabled = true;
                top_differences_Lvl_14[i].GetComponent<Image>().enabled = true;
                top_differences_Lvl_14[i].GetComponent<BoxCollider2D>().enabled = false;

                if (hints_14[i].activeInHierarchy)
                {
                    hints_14[i].SetActive(false);
                }

                break;

            case 15:

                bottom_differences_Lvl_15[i].GetComponent<Image>().enabled = true;
                bottom_differences_Lvl_15[i].GetComponent<BoxCollider2D>().enabled = false;
                bottom_differences_Lvl_15[i].GetComponent<Animator>().enabled = true;

                top_differences_Lvl_15[i].GetComponent<Animator>().enabled = true;
                top_differences_Lvl_15[i].GetComponent<Image>().enabled = true;
                top_differences_Lvl_15[i].GetComponent<BoxCollider2D>().enabled = false;

                if (hints_15[i].activeInHierarchy)
                {
                    hints_15[i].SetActive(false);
                }

                break;

            case 16:

                bottom_differences_Lvl_16[i].GetComponent<Image>().enabled = true;
                bottom_differences_Lvl_16[i].GetComponent<BoxCollider2D>().enabled = false;
                bottom_differences_Lvl_16[i].GetComponent<Animator>().enabled = true;

                top_differences_Lvl_16[i].GetComponent<Animator>().enabled = true;
                top_differences_Lvl_16[i].GetComponent<Image>().enabled = true;
                top_differences_Lvl_16[i].GetComponent<BoxCollider2D>().enabled = false;

                if (hints_16[i].activeInHierarchy)
                {
                    hints_16[i].SetActive(false);
                }

                break;

            case 17:

                bottom_differences_Lvl_17[i].GetComponent<Image>().enabled = true;
                bottom_differences_Lvl_17[i].GetComponent<BoxCollider2D>().enabled = false;
                bottom_differences_Lvl_17[i].GetComponent<Animator>().enabled = true;

                top_differences_Lvl_17[i].GetComponent<Animator>().enabled = true;
                top_differences_Lvl_17[i].GetComponent<Image>().enabled = true;
                top_differences_Lvl_17[i].GetComponent<BoxCollider2D>().enabled = false;

                if (hints_17[i].activeInHierarchy)
                {
                    hints_17[i].SetActive(false);
                }

                break;

            case 18:

                bottom_differences_Lvl_18[i].GetComponent<Image>().enabled = true;
                bottom_differences_Lvl_18[i].GetComponent<BoxCollider2D>().enabled = false;
                bottom_differences_Lvl_18[i].GetComponent<Animator>().enabled = true;

                top_differences_Lvl_18[i].GetComponent<Animator>().enabled = true;
                top_differences_Lvl_18[i].GetComponent<Image>().enabled = true;
                top_differences_Lvl_18[i].GetComponent<BoxCollider2D>().enabled = false;

                if (hints_18[i].activeInHierarchy)
                {
                    hints_18[i].SetActive(false);
                }

                break;

            case 19:

                bottom_differences_Lvl_19[i].GetComponent<Image>().enabled = true;
                bottom_differences_Lvl_19[i].GetComponent<BoxCollider2D>().enabled = false;
                bottom_differences_Lvl_19[i].GetComponent<Animator>().enabled = true;

                top_differences_Lvl_19[i].GetComponent<Animator>().enabled = true;
                top_differences_Lvl_19[i].GetComponent<Image>().enabled = true;
                top_differences_Lvl_19[i].GetComponent<BoxCollider2D>().enabled = false;

                if (hints_19[i].activeInHierarchy)
                {
                    hints_19[i].SetActive(false);
                }

                break;

            case 20:

                bottom_differences_Lvl_20[i].GetComponent<Image>().enabled = true;
                bottom_differences_Lvl_20[i].GetComponent<BoxCollider2D>().enabled = false;
                bottom_differences_Lvl_20[i].GetComponent<Animator>().enabled = true;

                top_differences_Lvl_20[i].GetComponent<Animator>().enabled = true;
                top_differences_Lvl_20[i].GetComponent<Image>().enabled = true;
                top_differences_Lvl_20[i].GetComponent<BoxCollider2D>().enabled = false;

                if (hints_20[i].activeInHierarchy)
                {
                    hints_20[i].SetActive(false);
                }

                break;

            case 21:

                bottom_differences_Lvl_21[i].GetComponent<Image>().enabled = true;
                bottom_differences_Lvl_21[i].GetComponent<BoxCollider2D>().enabled = false;
                bottom_differences_Lvl_21[i].GetComponent<Animator>().enabled = true;

                top_differences_Lvl_21[i].GetComponent<Animator>().enabled = true;
                top_differences_Lvl_21[i].GetComponent<Image>().enabled = true;
                top_differences_Lvl_21[i].GetComponent<BoxCollider2D>().enabled = false;

                if (hints_21[i].activeInHierarchy)
                {
                    hints_21[i].SetActive(false);
                }

                break;

            case 22:

                bottom_differences_Lvl_22[i].GetComponent<Image>().enabled = true;
                bottom_differences_Lvl_22[i].GetComponent<BoxCollider2D>().enabled = false;
                bottom_differences_Lvl_22[i].GetComponent<Animator>().enabled = true;

                top_differences_Lvl_22[i].GetComponent<Animator>().enabled = true;
                top_differences_Lvl_22[i].GetComponent<Image>().enabled = true;
                top_differences_Lvl_22[i].GetComponent<BoxCollider2D>().enabled = false;

                if (hints_22[i].activeInHierarchy)
                {
                    hints_22[i].SetActive(false);
                }

                break;

            case 23:

                bottom_differences_Lvl_23[i].GetComponent<Image>().enabled = true;
                bottom_differences_Lvl_23[i].GetComponent<BoxCollider2D>().enabled = false;
                bottom_differences_Lvl_23[i].GetComponent<Animator>().enabled = true;

                top_differences_Lvl_23[i].GetComponent<Animator>().enabled = true;
                top_differences_Lvl_23[i].GetComponent<Image>().enabled = true;
                top_differences_Lvl_23[i].GetComponent<BoxCollider2D>().enabled = false;

                if (hints_23[i].activeInHierarchy)
                {
                    hints_23[i].SetActive(false);
                }

                break;

            case 24:

                bottom_differences_Lvl_24[i].GetComponent<Image>().enabled = true;
                bottom_differences_Lvl_24[i].GetComponent<BoxCollider2D>().enabled = false;
                bottom_differences_Lvl_24[i].GetComponent<Animator>().enabled = true;

                top_differences_Lvl_24[i].GetComponent<Animator>().enabled = true;
                top_differences_Lvl_24[i].GetComponent<Image>().enabled = true;
                top_differences_Lvl_24[i].GetComponent<BoxCollider2D>().enabled = false;

                if (hints_24[i].activeInHierarchy)
                {
                    hints_24[i].SetActive(false);
                }

                break;

            case 25:

                bottom_differences_Lvl_25[i].GetComponent<Image>().enabled = true;
                bottom_differences_Lvl_25[i].GetComponent<BoxCollider2D>().enabled = false;
                bottom_differences_Lvl_25[i].GetComponent<Animator>().enabled = true;

                top_differences_Lvl_25[i].GetComponent<Animator>().enabled = true;
                top_differences_Lvl_25[i].GetComponent<Image>().enabled = true;
                top_differences_Lvl_25[i].GetComponent<BoxCollider2D>().enabled = false;

                if (hints_25[i].activeInHierarchy)
                {
                    hints_25[i].SetActive(false);
                }

                break;

            // An unknown id reveals nothing, but the find is still recorded and counted below.
            default:
                break;

        }

        // Marks the index as taken so SearchRecord no longer offers it as a hint.
        record[i] = true;

        // Incremented before DifferencesIdentified so that it names the slot to fill: -1 becomes 0
        // on the first find, 1 on the second, and so on.
        differCount++;

        // lvl is passed as an argument, but the slot comes from the static differCount updated
        // just above.
        DifferencesIdentified(lvl);

        // Counting from -1, the tenth find makes differCount 9. That matches the ten slots in
        // record and the most hints Hint can grant.
        if (differCount == 9)
        {
            // print is MonoBehaviour's shortcut for Debug.Log.
            print("FOUND ALL");

            // The touch object is switched off for the whole delay before the scene change.
            touch.SetActive(false);

            // Unlocks the next level only when the finished level is the newest unlocked one. With
            // LEVEL_ID 3 and MAX_LEVEL 4, 3 + 1 == 4, so MAX_LEVEL becomes 5. Replaying level 1
            // gives 2, which does not equal 4, so nothing changes.
            if(PlayerPrefs.GetInt(Constants.LEVEL_ID) + 1 == PlayerPrefs.GetInt(Constants.MAX_LEVEL))
            {
                PlayerPrefs.SetInt(Constants.MAX_LEVEL, PlayerPrefs.GetInt(Constants.MAX_LEVEL) + 1);
            }
            
            // Both the win path here and Back leave the level through this coroutine.
            StartCoroutine(AsyncLoadLevelSelection());
        }
    }

    /// <summary>
    /// Leaves the level in timed steps: one second of pause, then the loading canvas, an optional
    /// interstitial, two more seconds, and finally the level selection scene.
    /// WaitForSecondsRealtime ignores Time.timeScale, so the waits still end if time is scaled to
    /// zero.
    /// </summary>
    IEnumerator AsyncLoadLevelSelection()
    {
        // Nothing changes for the first real-time second, so the last reveal stays on screen
        // before the canvas appears.
        yield return new WaitForSecondsRealtime(1);

        loadingCanvas.SetActive(true);

        // Ads are tried only when the ad singleton exists and the device reports some network
        // reachability. Otherwise the canvas simply stays up for the remaining wait.
        if (MyAds.Instance != null && Application.internetReachability != NetworkReachability.NotReachable)
        {
            // The first interstitial kind takes priority. The second is requested only when the
            // first is not available, so at most one is requested per exit.
            if (MyAds.Instance.IsUnityInterstitalAvailable() == true)
            {
                MyAds.instance.UnityInterstitial();
            }
            else if(MyAds.Instance.IsAdmobInterstitalAvailable() == true)
            {
                MyAds.Instance.AdmobInterstitial();
            }
        }

        // The scene loads after this fixed wait whether or not an ad was shown or closed, because
        // nothing here waits on the ad.
        yield return new WaitForSecondsRealtime(2);

        // LoadScene replaces the current scene and destroys this object. The static differCount
        // and hint keep their values until ResetScene runs again.
        SceneManager.LoadScene(Constants.LEVEL_SELECTION);
    }

    /// <summary>
    /// Moves one marker of level lvl from remaining to found at slot differCount. It must run after
    /// differCount is incremented: called with differCount at -1, it would index -1 and throw. The
    /// slot follows find order, so finding difference 7 first still fills slot 0.
    /// </summary>
    public void DifferencesIdentified(int lvl)
    {
        switch (lvl)
        {
            // Hides the remaining marker and shows the found marker at the same slot. With ten
            // finds, slots 0 to 9 are used, so both arrays need at least ten entries.
            case 0:
                remaining_0[differCount].SetActive(false);
                found_0[differCount].SetActive(true);
                break;

            // Levels 1 to 25 repeat this on their own remaining and found arrays.
            case 1:
                remaining_1[differCount].SetActive(false);
                found_1[differCount].SetActive(true);
                break;

            case 2:
                remaining_2[differCount].SetActive(false);
                found_2[differCount].SetActive(true);
                break;

            case 3:
                remaining_3[differCount].SetActive(false);
                found_3[differCount].SetActive(true);
                break;

            case 4:
                remaining_4[differCount].SetActive(false);
                found_4[differCount].SetActive(true);
                break;

            case 5:
                remaining_5[differCount].SetActive(false);
                found_5[differCount].SetActive(true);
                break;

            case 6:
                remaining_6[differCount].SetActive(false);
                found_6[differCount].SetActive(true);
                break;

            case 7:
                remaining_7[differCount].SetActive(false);
                found_7[differCount].SetActive(true);
                break;

            case 8:
                remaining_8[differCount].SetActive(false);
                found_8[differCount].SetActive(true);
                break;

            case 9:
                remaining_9[differCount].SetActive(false);
                found_9[differCount].SetActive(true);
                break;

            case 10:
                remaining_10[differCount].SetActive(false);
                found_10[differCount].SetActive(true);
                break;

            case 11:
                remaining_11[differCount].SetActive(false);
                found_11[differCount].SetActive(true);
                break;

            case 12:
                remaining_12[differCount].SetActive(false);
                found_12[differCount].SetActive(true);
                break;

            case 13:
                remaining_13[differCount].SetActive(false);
                found_13[differCount].SetActive(true);
                break;

            case 14:
                remaining_14[differCount].SetActive(false);
                found_14[differCount].SetActive(true);
                break;

            case 15:
                remaining_15[differCount].SetActive(false);
                found_15[differCount].SetActive(true);
                break;

            case 16:
                remaining_16[differCount].SetActive(false);
                found_16[differCount].SetActive(true);
                break;

            case 17:
                remaining_17[differCount].SetActive(false);
                found_17[differCount].SetActive(true);
                break;

            case 18:
                remaining_18[differCount].SetActive(false);
                found_18[differCount].SetActive(true);
                break;

            case 19:
                remaining_19[differCount].SetActive(false);
                found_19[differCount].SetActive(true);
                break;

            case 20:
                remaining_20[differCount].SetActive(false);
                found_20[differCount].SetActive(true);
                break;

            case 21:
                remaining_21[differCount].SetActive(false);
                found_21[differCount].SetActive(true);
                break;

            case 22:
                remaining_22[differCount].SetActive(false);
                found_22[differCount].SetActive(true);
                break;

            case 23:
                remaining_23[differCount].SetActive(false);
                found_23[differCount].SetActive(true);
                break;

            case 24:
                remaining_24[differCount].SetActive(false);
                found_24[differCount].SetActive(true);
                break;

            case 25:
                remaining_25[differCount].SetActive(false);
                found_25[differCount].SetActive(true);
                break;

            // Unknown ids change no markers.
            default:
                break;
        }   
    }

    /// <summary>
    /// Returns the first index not yet taken and marks it taken at once, so repeated calls move
    /// forward. With record [true, false, false, …] it returns 1 and sets record[1]; the next call
    /// returns 2. When every slot is true, no index is marked and the method returns 0.
    /// </summary>
    public int SearchRecord()
    {
        // Used as the result when no false entry exists.
        int index = 0;

        for(int i = 0; i < record.Length; i++)
        {
            if(record[i] == false)
            {
                // Marking here means a hinted difference also counts as taken. ActivateDifference
                // sets the same flag again when that difference is found.
                record[i] = true;
                index = i;
                // Stops at the first false entry, so only one index is claimed per call.
                break;
            }
        }

        return index;
    }

    /// <summary>
    /// Shows one hint object for the current level. This happens only when the ad singleton exists,
    /// the device has network reachability and the first interstitial kind is available; that ad is
    /// requested first. In every other case the button only plays its sound.
    /// </summary>
    public void Hint()
    {
        // Needs an AudioManager in the scene, as in ActivateDifference.
        FindObjectOfType<AudioManager>().Play(Constants.BUTTON_SOUND);

        if (MyAds.Instance != null && Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (MyAds.Instance.IsUnityInterstitalAvailable() == true)
            {
                // The hint is granted right after this request, not when the ad finishes, because
                // no callback is waited on here.
                MyAds.instance.UnityInterstitial();

                // A hint is granted while hint is 0 to 9, so up to ten per reset. Later calls
                // still request the ad but show nothing.
                if(hint <= 9)
                {
                    int lvl = PlayerPrefs.GetInt(Constants.LEVEL_ID);
                    // SearchRecord picks the first index that is neither found nor hinted and
                    // marks it, so the same hint is not offered twice.
                    int i = SearchRecord();
                    // Counted before the switch, so an unknown level id still uses up one of the
                    // ten hints.
                    hint++;

                    switch(lvl)
                    {
                        case 0:
                            // Switched off again by ActivateDifference when difference i is found,
                            // or by ResetScene.
                            hints_0[i].SetActive(true);
                            break;

                        // Levels 1 to 25 do the same with their own hint arrays.
                        case 1:
                            hints_1[i].SetActive(true);
                            break;

                        case 2:
                            hints_2[i].SetActive(true);
                            break;

                        case 3:
                            hints_3[i].SetActive(true);
                            break;

                        case 4:
                            hints_4[i].SetActive(true);
                            break;

                        case 5:
                            hints_5[i].SetActive(true);
                            break;

                        case 6:
                            hints_6[i].SetActive(true);
                            break;

                        case 7:
                            hints_7[i].SetActive(true);
                            break;

                        case 8:
                            hints_8[i].SetActive(true);
                            break;

                        case 9:
                            hints_9[i].SetActive(true);
                            break;

                        case 10:
                            hints_10[i].SetActive(true);
                            break;

                        case 11:
                            hints_11[i].SetActive(true);
                            break;

                        case 12:
                            hints_12[i].SetActive(true);
                            break;

                        case 13:
                            hints_13[i].SetActive(true);
                            break;

                        case 14:
                            hints_14[i].SetActive(true);
                            break;

                        case 15:
                            hints_15[i].SetActive(true);
                            break;

                        case 16:
                            hints_16[i].SetActive(true);
                            break;

                        case 17:
                            hints_17[i].SetActive(true);
                            break;

                        case 18:
                            hints_18[i].SetActive(true);
                            break;

                        case 19:
                            hints_19[i].SetActive(true);
                            break;

                        case 20:
                            hints_20[i].SetActive(true);
                            break;

                        case 21:
                            hints_21[i].SetActive(true);
                            break;

                        case 22:
                            hints_22[i].SetActive(true);
                            break;

                        case 23:
                            hints_23[i].SetActive(true);
                            break;

                        case 24:
                            hints_24[i].SetActive(true);
                            break;

                        case 25:
                            hints_25[i].SetActive(true);
                            break;

                        // An unknown level id shows no hint.
                        default:
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs the current level's bar animation for a fixed time. The Animator is enabled here, and
    /// AsyncPlayAnimation disables it again after 3.07 real seconds.
    /// </summary>
    public void ChangeBarState()
    {
        int lvl = PlayerPrefs.GetInt(Constants.LEVEL_ID);

        // bar[lvl] must exist for the stored id, as in ResetScene.
        bar[lvl].GetComponent<Animator>().enabled = true;

        // lvl is passed in so the coroutine stops the same bar even if LEVEL_ID changes during the
        // wait.
        StartCoroutine(AsyncPlayAnimation(lvl));
    }

    /// <summary>
    /// Waits in real time, unaffected by Time.timeScale. Calling ChangeBarState again before the
    /// wait ends starts a second coroutine, and whichever finishes first disables the Animator.
    /// </summary>
    IEnumerator AsyncPlayAnimation(int l)
    {
        yield return new WaitForSecondsRealtime(3.07f);

        // Disabling the Animator leaves the bar in the pose it has reached at this moment.
        bar[l].GetComponent<Animator>().enabled = false;
    }

    /// <summary>
    /// Leaves the level without finishing it, using the same delayed exit as a win. MAX_LEVEL is
    /// not changed and touch stays active during the delay.
    /// </summary>
    public void Back()
    {
        // Needs an AudioManager in the scene, or this call throws before the exit starts.
        FindObjectOfType<AudioManager>().Play(Constants.BUTTON_SOUND);

        StartCoroutine(AsyncLoadLevelSelection());
    }
}

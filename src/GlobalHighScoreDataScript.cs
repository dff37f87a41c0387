/*
 * Posts the player's best distance to a score server and fills a five-row leaderboard from its
 * reply. A per-install UUID kept in PlayerPrefs identifies the player in every request. Fetching
 * has two stages: GetGlobalUserDataVal posts to the initial endpoint, and only a reply of done
 * starts GetScoreMain, which downloads the rows and writes them into the label arrays. The methods
 * ending in 1 repeat the same flow for a second set of labels and loading sprite, with a shorter
 * pause between rows.
 */
using System;
using System.Collections;
using UnityEngine;

public class GlobalHighScoreDataScript : MonoBehaviour
{
    public UILabel[] nameLabels;
    public UILabel[] rankLabels;
    public UILabel[] scoreLabels;
    public UILabel[] nameLabels1;
    public UILabel[] rankLabels1;
    public UILabel[] scoreLabels1;
    /// <summary>
    /// Set in Start, either from PlayerPrefs or from a new GUID, and sent as uid by each request.
    /// </summary>
    private string UUID;
    public bool scoreIsPosted;
    public GameObject[] yellow_spriteGameOver;
    public GameObject loadingSprite;
    public GameObject loadingSpriteNew;
    private string PostScoreUrl = "http://scores.example/enterprenaurBattle/postScore.php";
    private string GetHighscoreUrl = "http://scores.example/enterprenaurBattle/getnewrecord.php";
    private string GetHighscoreUrlInitial = "http://scores.example/enterprenaurBattle/cronHighscores.php";

    private void Awake()
    {
    }

    private void Start()
    {
        // GetString returns empty for a missing key, so the first launch creates and saves a GUID;
        // later launches reuse it, so the id lasts across restarts until PlayerPrefs is cleared.
        if (PlayerPrefs.GetString("UUID").Equals(string.Empty))
        {
            UUID = System.Guid.NewGuid().ToString();
            PlayerPrefs.SetString("UUID", UUID);
        }
        else
        {
            UUID = PlayerPrefs.GetString("UUID");

        }
    }

    //posting data
    public void PostGlobalScore(int GOscore)
    {
        StartCoroutine(PostGlobalScoreData(this.UUID, GOscore));
    }

    //posting score data
    public IEnumerator PostGlobalScoreData(string uid, int score)
    {
        WWWForm form = new WWWForm();
        form.AddField("uid", this.UUID);
        form.AddField("score", score);
        form.AddField("name", PlayerPrefs.GetString("username"));

        yield return new WaitForSeconds(0.2f);

        WWW www = new WWW(PostScoreUrl, form);

        yield return www;

        if (www.text == "done")
        {
            this.scoreIsPosted = true;
        }
        else
        {
            print("There was an error posting the high score: " + www.error);
        }
    }
    //getting global score data
    public void GetGlobalUserDataVal()
    {
        StartCoroutine("GetScoreMainInitial");
    }

    public void GetScoreMainNew()
    {
        StartCoroutine("GetScoreMain");
    }

    IEnumerator GetScoreMainInitial()
    {
        WWWForm form = new WWWForm();
        form.AddField("uid", this.UUID);

        WWW www = new WWW(GetHighscoreUrlInitial, form);
        yield return www;

        // Any other reply ends the chain, so the loading sprite stays visible and the labels are
        // not refreshed.
        if (www.text == "done")
        {
            GetScoreMainNew();
        }
    }

    IEnumerator GetScoreMain()
    {
        int nameIndex = 0;
        int scoreIndex = 0;
        int rankIndex = 0;
        int uidIndex = 0;
        // Stays -1, and no row is highlighted, when the player is not in the top five.
        int currentuserIndex = -1;

        WWWForm form = new WWWForm();
        form.AddField("uid", this.UUID);
        WWW www = new WWW(GetHighscoreUrl, form);
        yield return www;

        if (www.text != string.Empty)
        {
            // Each reply line is expected as name$score$rank$uid. For example, the line P$1500$3$x
            // fills name P, score 1500 and rank 3 into the next slot. Lines with fewer than four
            // fields are skipped.
            string response = www.text.Trim();

            string[] lines = response.Split(new char[] { '\n' });
            string[] rank = new string[5];
            string[] names = new string[5];
            string[] scores = new string[5];
            string[] uid = new string[5];
            foreach (string line in lines)
            {
                string[] result = line.Split(new char[] { '$' });
                if (result.Length < 4)
                    continue;
                // The four counters move together, so nameIndex alone bounds all four arrays, and
                // parsing stops after five rows.
                if (nameIndex >= names.Length)
                    break;

                names[nameIndex++] = result[0];

                scores[scoreIndex++] = result[1];
                rank[rankIndex++] = result[2];
                uid[uidIndex++] = result[3];

                // Compared with the stored UUID; if that id appears on more than one line, the
                // later slot becomes currentuserIndex.
                if (result[3] == PlayerPrefs.GetString("UUID"))
                {
                    currentuserIndex = uidIndex - 1;
                }
            }

            while (lines.Length <= 0)
            {
                yield return new WaitForSeconds(0.2f);
            }
            loadingSprite.SetActiveRecursively(false);
            // Rows appear one at a time, with a half-second pause between them. The first null
            // name stops the loop, so with three valid lines, rows four and five keep their
            // previous text.
            for (int i = 0; i < 5; ++i)
            {
                if (names[i] == null)
                    break;
                // Names of 14 or more characters are cut to their first 14 plus two dots. This
                // check runs first, so a long name in the player's own row is cut too.
                if(names[i].Length>=14) 
               { nameLabels[i].text = names[i].Substring(0,14)+"..";
                }
                else if (i == currentuserIndex)
                {

                    this.nameLabels[i].GetComponent<UILabel>().text = names[i];
                }

                else
                { nameLabels[i].text = names[i]; }
                scoreLabels[i].text = scores[i];
                rankLabels[i].text = rank[i];
                yield return new WaitForSeconds(0.5f);

            }
        }
        // Runs after all rows are shown. It only sets yellow and never resets a color, so a row
        // colored on an earlier fetch stays yellow.
        if (currentuserIndex >= 0)
        {
            nameLabels[currentuserIndex].GetComponent<UILabel>().color = Color.yellow;
            scoreLabels[currentuserIndex].GetComponent<UILabel>().color = Color.yellow;
            rankLabels[currentuserIndex].GetComponent<UILabel>().color = Color.yellow;
        }
    }

    public void GetGlobalUserDataVal1()
    {
        StartCoroutine("GetScoreMainInitial1");
    }

    public void GetScoreMainNew1()
    {
        StartCoroutine("GetScoreMain1");
    }

    /// <summary>
    /// Same first stage as GetScoreMainInitial, but a done reply starts GetScoreMain1 for the
    /// second label set.
    /// </summary>
    IEnumerator GetScoreMainInitial1()
    {
        WWWForm form = new WWWForm();
        form.AddField("uid", this.UUID);

        WWW www = new WWW(GetHighscoreUrlInitial, form);
        yield return www;

        if (www.text == "done")
        {
            GetScoreMainNew1();
        }
    }

    /// <summary>
    /// Same parsing as GetScoreMain, but it writes the arrays ending in 1, hides loadingSpriteNew
    /// and waits 0.1 seconds per row.
    /// </summary>
    IEnumerator GetScoreMain1()
    {
        int nameIndex = 0;
        int scoreIndex = 0;
        int rankIndex = 0;
        int uidIndex = 0;
        // Same default as GetScoreMain: no row is highlighted when the player's uid is absent.
        int currentuserIndex = -1;

        WWWForm form = new WWWForm();
        form.AddField("uid", this.UUID);
        WWW www = new WWW(GetHighscoreUrl, form);
        yield return www;

        if (www.text != string.Empty)
        {
            string response = www.text.Trim();

            string[] lines = response.Split(new char[] { '\n' });
            string[] rank = new string[5];
            string[] names = new string[5];
            string[] scores = new string[5];
            string[] uid = new string[5];
            foreach (string line in lines)
            {
                string[] result = line.Split(new char[] { '$' });
                if (result.Length < 4)
                    continue;
                if (nameIndex >= names.Length)
                    break;

                names[nameIndex++] = result[0];

                scores[scoreIndex++] = result[1];
                rank[rankIndex++] = result[2];
                uid[uidIndex++] = result[3];

                if (result[3] == PlayerPrefs.GetString("UUID"))
                {
                    currentuserIndex = uidIndex - 1;
                }
            }

            while (lines.Length <= 0)
            {
                yield return new WaitForSeconds(0.2f);
            }

            loadingSpriteNew.SetActiveRecursively(false);
            for (int i = 0; i < 5; ++i)
            {
                if (names[i] == null)
                    break;
                if (names[i].Length >= 14)
                {
                    nameLabels1[i].text = names[i].Substring(0, 14) + "..";
                }
                else if (i == currentuserIndex)
                {

                    this.nameLabels1[i].GetComponent<UILabel>().text = names[i];
                }

                else
                { nameLabels1[i].text = names[i]; }
                scoreLabels1[i].text = scores[i];
                rankLabels1[i].text = rank[i];
                yield return new WaitForSeconds(0.1f);

            }
        }
        // As in GetScoreMain, a player outside the five parsed rows leaves currentuserIndex at -1,
        // and nothing is highlighted.
        if (currentuserIndex >= 0)
        {
            nameLabels1[currentuserIndex].GetComponent<UILabel>().color = Color.yellow;
            scoreLabels1[currentuserIndex].GetComponent<UILabel>().color = Color.yellow;
            rankLabels1[currentuserIndex].GetComponent<UILabel>().color = Color.yellow;
        }
    }
}

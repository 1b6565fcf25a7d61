using UnityEngine;
public class GameManager : MonoBehaviour
{
    public static GameManager me { get; private set; }
    // The best total so far, kept in PlayerPrefs.
    public int score;
    void Awake()
    {
        me = this;
        score = PlayerPrefs.GetInt("score");
    }

    public void saveProgress()
    {
        PlayerPrefs.SetInt("score", score);
        PlayerPrefs.Save();
    }
}

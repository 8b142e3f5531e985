// Stand-in for SgLib (SgLib.ScoreManager).
using System;
using UnityEngine;

namespace SgLib
{
    /// <summary>The run's score; passing the high score raises it, kept in PlayerPrefs.</summary>
    public class ScoreManager : MonoBehaviour
    {
        const string HighScoreKey = "HighScore";

        public static ScoreManager Instance { get; private set; }

        /// <summary>Raised with the new score each time it is set.</summary>
        public static event Action<int> ScoreUpdated;

        int score;

        static ScoreManager() { Host.Resetting += () => ScoreUpdated = null; }

        public int Score
        {
            get { return score; }
            set
            {
                score = value;
                if (score > HighScore) PlayerPrefs.SetInt(HighScoreKey, score);
                if (ScoreUpdated != null) ScoreUpdated(score);
            }
        }

        public int HighScore { get { return PlayerPrefs.GetInt(HighScoreKey, 0); } }

        void Awake() { Instance = this; }
    }
}

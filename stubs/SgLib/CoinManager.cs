// Stand-in for SgLib (SgLib.CoinManager).
using UnityEngine;

namespace SgLib
{
    /// <summary>The coins picked up in the current run.</summary>
    public class CoinManager : MonoBehaviour
    {
        public static CoinManager Instance { get; private set; }

        public int Coins { get; set; }

        void Awake() { Instance = this; }

        public void Reset() { Coins = 0; }
    }
}

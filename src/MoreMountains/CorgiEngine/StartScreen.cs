/*
 * Starts an analytics session when the start screen object wakes, then caps the frame rate at 30
 * fps and loads the first level scene. Awake chooses the Android key by searching the product name
 * for one of a fixed series of substrings. The iOS key comes only from the inspector. Unity runs
 * Awake before Start, so the session is open before the scene switch.
 */
using System;
using Analytics;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace MoreMountains.CorgiEngine 
{
    /// <summary>
    /// Handles the behaviour of the start screen
    /// </summary>
    public class StartScreen : MonoBehaviour {
        /// <summary>
        /// Scene name passed to SceneManager.LoadScene in Start. It must name a scene that is
        /// included in the build.
        /// </summary>
        [Header("Normal")]
        public string FirstLevel;

        /// <summary>
        /// Both keys go to StartSession. Awake may replace the Android key; the iOS key is used
        /// exactly as serialized.
        /// </summary>
        [Header("Flurry")]
        [SerializeField]
        private string _iosApiKey = string.Empty;
        [SerializeField]
        private string _androidApiKey = string.Empty;
        /// <summary>
        /// 在Awake這邊去做初始化
        /// </summary>
        void Awake()
        {
            IAnalytics analytics = MonoSingleton<Flurry>.Instance;
            // The checks run top to bottom and the first substring found wins, so a product name
            // containing both "Puppy" and "Dog" gets the Puppy key. Contains is case-sensitive. If
            // nothing matches, the serialized Android key stays.
            if (Application.productName.Contains("Puppy"))
            {
                _androidApiKey = "YOUR_FLURRY_KEY_PUPPY";
            }
            else if (Application.productName.Contains("Monkey"))
            {
                _androidApiKey = "YOUR_FLURRY_KEY_MONKEY";
            }
            else if (Application.productName.Contains("Mouse"))
            {
                _androidApiKey = "YOUR_FLURRY_KEY_MOUSE";
            }
            else if (Application.productName.Contains("Piggy"))
            {
                _androidApiKey = "YOUR_FLURRY_KEY_PIGGY";
            }
            else if (Application.productName.Contains("Pony"))
            {
                _androidApiKey = "YOUR_FLURRY_KEY_PONY";
            }
            else if (Application.productName.Contains("Rabbit"))
            {
                _androidApiKey = "YOUR_FLURRY_KEY_RABBIT";
            }
            else if (Application.productName.Contains("Sheep"))
            {
                _androidApiKey = "YOUR_FLURRY_KEY_SHEEP";
            }
            else if (Application.productName.Contains("Snake"))
            {
                _androidApiKey = "YOUR_FLURRY_KEY_SNAKE";
            }
            else if (Application.productName.Contains("Tiger"))
            {
                _androidApiKey = "YOUR_FLURRY_KEY_TIGER";
            }
            else if (Application.productName.Contains("Chick"))
            {
                _androidApiKey = "YOUR_FLURRY_KEY_CHICK";
            }
            else if (Application.productName.Contains("Calf"))
            {
                _androidApiKey = "YOUR_FLURRY_KEY_CALF";
            }
            else if (Application.productName.Contains("Dragon"))
            {
                _androidApiKey = "YOUR_FLURRY_KEY_DRAGON";
            }
            else if (Application.productName.Contains("Cat"))
            {
                _androidApiKey = "YOUR_FLURRY_KEY_CAT";
            }
            else if (Application.productName.Contains("Dinosaur"))
            {
                _androidApiKey = "YOUR_FLURRY_KEY_DINOSAUR";
            }
            else if (Application.productName.Contains("Bird"))
            {
                _androidApiKey = "YOUR_FLURRY_KEY_BIRD";
            }
            else if (Application.productName.Contains("Parrot"))
            {
                _androidApiKey = "YOUR_FLURRY_KEY_PARROT";
            }
            else if (Application.productName.Contains("Dog"))
            {
                _androidApiKey = "YOUR_FLURRY_KEY_DOG";
            }
            analytics.SetLogLevel(LogLevel.All);
            // This call comes after the key selection, so the session receives the final Android
            // key.
            analytics.StartSession(_iosApiKey, _androidApiKey);
        }

        /// <summary>
        /// On Start, we set our target framerate to 30fps
        /// and load our next scene.
        /// </summary>
        protected virtual void Start()
        {
            // targetFrameRate is global, so the 30 fps cap stays for every later scene unless
            // other code sets it again.
            Application.targetFrameRate = 30;
            SceneManager.LoadScene(FirstLevel);
        }
    }
}

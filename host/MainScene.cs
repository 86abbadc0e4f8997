/*
 * Builds the menu scene: first the controllers that outlive scenes, then a canvas holding the
 * menu's locker and bottom group, and a dialog made by PlayScene's shared builder. Each component
 * gets its references through Ui.Add or Ui.Set as field-name and value pairs. MainSceneController
 * is handed the menu, the level picker and the dialog. The canvas is switched on only at the end,
 * once everything is wired.
 */
using BraviDex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// The main scene as the engine would load it: camera, canvas, event system, the persistent
    /// controllers, the menu (locker with its lock, bottom group with info, leaderboard and the level
    /// picker) and the info dialog.
    /// </summary>
    public static class MainScene
    {
        /// <summary>
        /// Both scenes lay out against this 720 x 1280 screen, with the origin at its centre.
        /// </summary>
        public const float Width = 720f, Height = 1280f;

        public static void Build()
        {
            Controllers();

            RectTransform canvas = Canvas("MainCanvas", out RectTransform guideWidth, out RectTransform guideHeight);

            RectTransform menuRect = Ui.Rect("MainMenu", canvas, 0f, 0f, Width, Height);
            var menu = menuRect.gameObject.AddComponent<MainMenu>();

            RectTransform lockerRect = Ui.Rect("Locker", menuRect, 0f, 100f, Width, 700f);
            // The locker's pivot is moved to its left edge, and its plate, lock and start button
            // are all placed at x = Width / 2 (360) against it.
            lockerRect.pivot = new Vector2(0f, 0.5f);
            Ui.Image("LockerPlate", lockerRect, Width / 2f, 0f, Width, 700f, GameConfig.BlankColor_0, false);
            Image lockPiece = Ui.Image("Lock", lockerRect, Width / 2f, 80f, 240f, 240f, GameConfig.ColorYellow, false);
            Ui.Button("StartButton", lockerRect, Width / 2f, -200f, 300f, 120f, menu, "StartGame");
            var locker = Ui.Add<Locker>(lockerRect, "lockPiece", lockPiece.rectTransform);

            RectTransform bottomRect = Ui.Rect("BottomGroup", menuRect, 0f, -500f, Width, 240f);
            Button info = Ui.Button("InfoButton", bottomRect, -270f, 0f, 120f, 120f, menu, "ShowInfo");
            Button leaderboard = Ui.Button("LeaderboardButton", bottomRect, 270f, 0f, 120f, 120f, menu, "ShowLeaderboard");
            // The picker sits at the bottom group's centre, between the info button at -270 and
            // the leaderboard button at 270.
            LevelSelect levelSelect = LevelPicker(bottomRect, 0f, 0f);
            var bottom = Ui.Add<BottomGroup>(bottomRect,
                "infoButton", info.transform, "leaderboardButton", leaderboard.transform, "levelSelect", levelSelect.transform);

            // The menu's references are filled in only here, after the locker and the bottom group
            // exist.
            Ui.Set(menu, "guideWidth", guideWidth, "guideHeight", guideHeight, "lockerGroup", locker, "bottomGroup", bottom);

            Dialog dialog = PlayScene.Dialog(canvas, guideWidth, guideHeight);
            Ui.Add<MainSceneController>(canvas, "mainMenu", menu, "levelSelect", levelSelect, "dialog", dialog);

            // Activation comes last so the components wake with all their references already set.
            canvas.gameObject.SetActive(true);
        }

        /// <summary>A scene's inactive canvas with its camera, event system, background and size guides.</summary>
        public static RectTransform Canvas(string name, out RectTransform guideWidth, out RectTransform guideHeight)
        {
            // Ui.Root takes the screen size, and the camera made for the canvas becomes its
            // worldCamera.
            RectTransform canvas = Ui.Root(name, Width, Height);
            Ui.Add<Canvas>(canvas, "worldCamera", Ui.Camera(canvas));
            Ui.Add<EventSystem>(canvas);
            Ui.Image("Background", canvas, 0f, 0f, Width, Height, Ui.Dark, false);
            // The guides are thin strips spanning the full width and the full height, and they are
            // passed on to the menus and dialogs.
            guideWidth = Ui.Rect("GuideWidth", canvas, 0f, 0f, Width, 10f);
            guideHeight = Ui.Rect("GuideHeight", canvas, 0f, 0f, 10f, Height);
            return canvas;
        }

        /// <summary>
        /// The level picker: the level text between prev and next buttons whose press and release
        /// call the picker's down and up methods.
        /// </summary>
        public static LevelSelect LevelPicker(Transform parent, float x, float y)
        {
            RectTransform rect = Ui.Rect("LevelSelect", parent, x, y, 360f, 120f);
            var picker = rect.gameObject.AddComponent<LevelSelect>();
            Text text = Ui.Text("LevelText", rect, 0f, 0f, 120f, 120f, "1", Color.white);
            Button prev = Ui.Button("PrevButton", rect, -130f, 0f, 100f, 100f);
            Button next = Ui.Button("NextButton", rect, 130f, 0f, 100f, 100f);
            // Press and release are wired separately, so the picker sees when a button goes down
            // and when it comes up, not just a click.
            Ui.On(prev, EventTriggerType.PointerDown, picker, "OnPrevButtonDown");
            Ui.On(prev, EventTriggerType.PointerUp, picker, "OnPrevButtonUp");
            Ui.On(next, EventTriggerType.PointerDown, picker, "OnNextButtonDown");
            Ui.On(next, EventTriggerType.PointerUp, picker, "OnNextButtonUp");
            Ui.Set(picker, "levelText", text, "prevButton", prev, "nextButton", next);
            return picker;
        }

        /// <summary>
        /// The controllers that live through every scene; a second copy removes itself when it wakes.
        /// </summary>
        static void Controllers()
        {
            var audio = new GameObject("AudioManager");
            // The audio object stays inactive while its two sources and clips are attached, and is
            // activated only once AudioManager's fields hold them.
            audio.SetActive(false);
            var music = audio.AddComponent<AudioSource>();
            var sound = audio.AddComponent<AudioSource>();
            var manager = audio.AddComponent<AudioManager>();
            Ui.Set(manager, "musicSource", music, "soundSource", sound, "musicClips", new[] { AudioClip.Create("menuMusic") });
            // Each of these ten names is both a field on AudioManager and the name of the clip put
            // in it.
            foreach (string clip in new[] { "buttonClip", "clickClip", "scrollClip", "popupClip", "hintClip", "startClip",
                "loadingClip", "levelClearClip", "lockerClip", "lockerSlideClip" })
                Ui.Set(manager, clip, AudioClip.Create(clip));
            audio.SetActive(true);

            new GameObject("ColorController", typeof(ColorController));
            new GameObject("LevelController", typeof(LevelController));
            new GameObject("HintManager", typeof(HintManager));
            new GameObject("IAPController", typeof(IAPController));
            new GameObject("AdMobController", typeof(AdMobController));
            new GameObject("GameServiceController", typeof(GameServiceController));
        }
    }
}

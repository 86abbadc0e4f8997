/*
 * Builds the play scene on a canvas from MainScene.Canvas: an empty LevelRoot handed to the
 * controller, the HUD and menu buttons, the hint panel, then the clear overlay, options, dialog
 * and loading screen, each made by a helper that returns its component. Siblings draw in creation
 * order, except the transition blind, which is moved last so it covers everything.
 * PlaySceneController is added early so buttons can target it, but its fields are set only once
 * every part exists. The canvas is activated after that.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// The play scene as the engine would load it: the level holder, the HUD with the in-game menu,
    /// the hint panel, the clear overlay, options, the dialog, the loading screen and the transition
    /// blind, drawn in that order, and the PlaySceneController that joins them.
    /// </summary>
    public static class PlayScene
    {
        const float Width = MainScene.Width, Height = MainScene.Height;

        public static void Build()
        {
            RectTransform canvas = MainScene.Canvas("PlayCanvas", out RectTransform guideWidth, out RectTransform guideHeight);
            RectTransform levelRoot = Ui.Rect("LevelRoot", canvas, 0f, 0f, Width, Height);
            // The controller is added before the panels because the hint close button and the
            // clear exit button need it as their target.
            var controller = canvas.gameObject.AddComponent<PlaySceneController>();

            RectTransform hud = Ui.Rect("HUD", canvas, 0f, 0f, Width, Height);
            Ui.Add<HudLevel>(Ui.Text("HudLevel", hud, 0f, 580f, 120f, 80f, "", Color.white));
            // The menu panel shares y 580 with the level text. Its buttons take x -300 and -200 on
            // the left and 200 and 300 on the right, leaving the middle for the text.
            var menu = Ui.Add<MenuPanel>(Ui.Rect("MenuPanel", hud, 0f, 580f, Width, 100f));
            Ui.Button("HintButton", menu.transform, -300f, 0f, 80f, 80f, menu, "ToggleHint");
            Ui.Button("OptionButton", menu.transform, -200f, 0f, 80f, 80f, menu, "ShowOption");
            Ui.Button("RestartButton", menu.transform, 200f, 0f, 80f, 80f, menu, "RestartGame");
            Ui.Button("ExitButton", menu.transform, 300f, 0f, 80f, 80f, menu, "ExitGame");

            RectTransform hintRect = Ui.Rect("HintPanel", canvas, 0f, -490f, Width, 300f);
            Ui.Image("HintBackground", hintRect, 0f, 0f, Width, 300f, GameConfig.BlankColor_1);
            Text hintText = Ui.Text("HintText", hintRect, 0f, 30f, 600f, 160f, "", Color.white);
            var hint = Ui.Add<HintPanel>(hintRect, "hintText", hintText);
            Ui.Button("HintPrevButton", hintRect, -250f, -100f, 100f, 80f, hint, "PrevHint");
            Ui.Button("HintNextButton", hintRect, 250f, -100f, 100f, 80f, hint, "NextHint");
            // Closing the hint goes through the controller's ToggleHint, while the HUD's hint
            // button calls the menu's.
            Ui.Button("HintCloseButton", hintRect, 0f, -100f, 100f, 80f, controller, "ToggleHint");

            // The blind is built before the clear overlay because LevelClear keeps a reference to
            // it.
            TransitionBlind blind = Blind(canvas);
            LevelClear levelClear = Clear(canvas, guideWidth, guideHeight, controller, blind);
            Options options = Options(canvas, guideWidth, guideHeight);
            Dialog dialog = Dialog(canvas, guideWidth, guideHeight);
            // Options gets the dialog only after Dialog has built it.
            Ui.Set(options, "dialog", dialog);

            RectTransform loadingRect = Ui.Rect("LoadingScreen", canvas, 0f, 0f, Width, Height);
            // The loading screen's background and its Loading... text both start fully transparent
            // (alpha 0).
            Image loadingBackground = Ui.Image("LoadingBackground", loadingRect, 0f, 0f, Width, Height, new Color(0f, 0f, 0f, 0f));
            Text spinner = Ui.Text("Spinner", loadingRect, 0f, 0f, 300f, 80f, "Loading...", new Color(1f, 1f, 1f, 0f));
            var loading = Ui.Add<LoadingScreen>(loadingRect, "background", loadingBackground, "spinner", spinner, "hud", hud.gameObject);

            // Moved after the loading screen so the blind draws over everything, even though it
            // was created before the overlays.
            blind.transform.SetAsLastSibling();
            Ui.Set(controller, "loadingScreen", loading, "levelRoot", levelRoot, "menuPanel", menu, "hintPanel", hint,
                "options", options, "dialog", dialog, "levelClear", levelClear, "transitionBlind", blind);

            canvas.gameObject.SetActive(true);
        }

        static TransitionBlind Blind(Transform canvas)
        {
            RectTransform rect = Ui.Rect("TransitionBlind", canvas, 0f, 0f, Width, Height);
            Image image = Ui.Image("Blind", rect, 0f, 0f, Width, Height, new Color(0f, 0f, 0f, 0f));
            image.gameObject.SetActive(false);
            return Ui.Add<TransitionBlind>(rect, "blind", image);
        }

        static LevelClear Clear(Transform canvas, RectTransform guideWidth, RectTransform guideHeight, PlaySceneController controller, TransitionBlind blind)
        {
            RectTransform rect = Ui.Rect("LevelClear", canvas, 0f, 0f, Width, Height);
            // The overlay is deactivated at once, so everything built under it starts hidden.
            rect.gameObject.SetActive(false);
            Image background = Ui.Image("ClearBackground", rect, 0f, 0f, Width, Height, Ui.Dark);
            Image markImage = Ui.Image("ClearMark", rect, 0f, 350f, 200f, 200f, GameConfig.ColorGreen, false);
            // The mark is a Filled image, so a fill amount can show it partly drawn; Look prints
            // this value as fill.
            markImage.type = Image.Type.Filled;
            var mark = markImage.gameObject.AddComponent<ClearMark>();
            Text clearText = Ui.Text("ClearText", rect, 0f, 200f, 400f, 80f, "Clear!", Color.white);

            RectTransform lockerRect = Ui.Rect("ClearLocker", rect, 0f, -100f, Width, 300f);
            // As in the main menu's locker, the pivot is on the left edge, and the lock and start
            // button sit at x = Width / 2.
            lockerRect.pivot = new Vector2(0f, 0.5f);
            Image lockPiece = Ui.Image("ClearLock", lockerRect, Width / 2f, 40f, 160f, 160f, GameConfig.ColorYellow, false);
            var locker = Ui.Add<Locker>(lockerRect, "lockPiece", lockPiece.rectTransform);

            // A second level picker, built by the same helper as the menu's, placed 400 px below
            // the centre.
            LevelSelect levelSelect = MainScene.LevelPicker(rect, 0f, -400f);
            var levelClear = rect.gameObject.AddComponent<LevelClear>();
            Ui.Button("ClearStartButton", lockerRect, Width / 2f, -100f, 240f, 90f, levelClear, "StartGame");
            // Under the screen's top edge, as a top-anchored button: LevelClear hides it at y = its height, above the screen.
            RectTransform top = Ui.Rect("ClearTop", rect, 0f, Height / 2f, Width, 0f);
            Button exit = Ui.Button("ClearExitButton", top, 300f, -60f, 80f, 80f, controller, "ExitToMainMenu");
            Ui.Set(levelClear, "guideWidth", guideWidth, "guideHeight", guideHeight, "background", background, "clearMark", mark,
                "clearText", clearText, "levelSelect", levelSelect, "lockerGroup", locker, "exitButton", exit.transform, "blind", blind);
            return levelClear;
        }

        static Options Options(Transform canvas, RectTransform guideWidth, RectTransform guideHeight)
        {
            RectTransform rect = Ui.Rect("Options", canvas, 0f, 0f, Width, Height);
            rect.gameObject.SetActive(false);
            Image background = Ui.Image("OptionBackground", rect, 0f, 0f, Width, Height, new Color(0f, 0f, 0f, 0f));
            // Under the screen's bottom edge, as a bottom-anchored panel: Options hides it one height below, off screen.
            RectTransform bottom = Ui.Rect("OptionBottom", rect, 0f, -Height / 2f, Width, 0f);
            // The contents sit Height / 2 (640) above the bottom-edge anchor at -640, which puts
            // their centre at the screen's centre, y 0.
            RectTransform contents = Ui.Rect("OptionContents", bottom, 0f, Height / 2f, 600f, 900f);
            Ui.Image("OptionPlate", contents, 0f, 0f, 600f, 900f, GameConfig.BlankColor_0);
            var options = Ui.Add<Options>(rect, "guideWidth", guideWidth, "guideHeight", guideHeight, "background", background, "contents", contents);
            // The two switches stack at y 300 and 150, above a two-column grid of six buttons at y
            // 0, -150 and -300.
            SwitchButtonGroup music = Switch("MusicSwitch", contents, 300f, options, "ToggleMusic");
            SwitchButtonGroup sound = Switch("SoundSwitch", contents, 150f, options, "ToggleSound");
            Ui.Button("ShareButton", contents, -150f, 0f, 200f, 90f, options, "DoShare");
            Ui.Button("RateButton", contents, 150f, 0f, 200f, 90f, options, "DoRate");
            Ui.Button("ResetButton", contents, -150f, -150f, 200f, 90f, options, "DoReset");
            Ui.Button("RemoveAdButton", contents, 150f, -150f, 200f, 90f, options, "DoRemoveAd");
            Ui.Button("RestoreButton", contents, -150f, -300f, 200f, 90f, options, "DoRestore");
            Ui.Button("OptionCloseButton", contents, 150f, -300f, 200f, 90f, options, "HideOption");
            Ui.Set(options, "musicSwitch", music, "soundSwitch", sound);
            return options;
        }

        /// <summary>A switch: its base and token images, and a button that toggles both the option and the switch.</summary>
        static SwitchButtonGroup Switch(string name, Transform parent, float y, Options options, string method)
        {
            Button button = Ui.Button(name, parent, 0f, y, 200f, 80f);
            // The base starts in BlankColor_2, the same colour as baseOffColor, so the switch is
            // built looking off.
            button.GetComponent<Image>().color = GameConfig.BlankColor_2;
            Image token = Ui.Image(name + "Token", button.transform, 0f, 0f, 80f, 80f, Color.white, false);
            var sw = Ui.Add<SwitchButton>(button, "baseImages", new System.Collections.Generic.List<Image> { button.GetComponent<Image>() },
                "tokenImage", token, "baseOnColor", (Color)GameConfig.ColorGreen, "baseOffColor", (Color)GameConfig.BlankColor_2,
                "tokenOnColor", Color.white, "tokenOffColor", (Color)GameConfig.BlankColor_4);
            var group = Ui.Add<SwitchButtonGroup>(button, "mainSwitch", sw);
            // One click gets two listeners, added in this order: the option method on Options,
            // then ToggleSwitch on the group.
            button.onClick.AddPersistentListener(options, method);
            button.onClick.AddPersistentListener(group, "ToggleSwitch");
            return group;
        }

        /// <summary>The game's one dialog: window, message and its five button groups; it starts hidden.</summary>
        public static Dialog Dialog(Transform canvas, RectTransform guideWidth, RectTransform guideHeight)
        {
            RectTransform rect = Ui.Rect("Dialog", canvas, 0f, 0f, Width, Height);
            // The dialog is hidden at once; the same builder serves both scenes.
            rect.gameObject.SetActive(false);
            Image background = Ui.Image("DialogBackground", rect, 0f, 0f, Width, Height, new Color(0f, 0f, 0f, 0f));
            // The window starts at y -Height (-1280), a full screen below the centre and out of
            // view.
            RectTransform window = Ui.Rect("DialogWindow", rect, 0f, -Height, 560f, 400f);
            Ui.Image("DialogPlate", window, 0f, 0f, 560f, 400f, GameConfig.BlankColor_1);
            Text message = Ui.Text("DialogMessage", window, 0f, 60f, 500f, 200f, "", Color.white);
            var dialog = rect.gameObject.AddComponent<Dialog>();
            // All five groups are placed at the same spot, y -120 in the window, so they overlap;
            // the dialog keeps each one as a GameObject.
            GameObject yesno = Group("YesNoGroup", window, dialog, "YesButton", "NoButton");
            GameObject okcancel = Group("OkCancelGroup", window, dialog, "OkButton", "CancelButton");
            // Passing null as the second name makes a one-button group.
            GameObject close = Group("CloseGroup", window, dialog, "CloseButton", null);
            GameObject ok = Group("OkGroup", window, dialog, "OkButton", null);
            RectTransform spinner = Ui.Rect("SpinnerGroup", window, 0f, -120f, 500f, 100f);
            Ui.Text("DialogSpinner", spinner, 0f, 0f, 200f, 80f, "...", Color.white);
            Ui.Set(dialog, "guideWidth", guideWidth, "guideHeight", guideHeight, "window", window, "background", background, "message", message,
                "yesnoGroup", yesno, "okcancelGroup", okcancel, "closeGroup", close, "okGroup", ok, "spinnerGroup", spinner.gameObject);
            return dialog;
        }

        static GameObject Group(string name, Transform window, Dialog dialog, string first, string second)
        {
            RectTransform group = Ui.Rect(name, window, 0f, -120f, 500f, 100f);
            // A lone button is centred at x 0, while a pair splits to -120 and 120. The first
            // button calls OnCallback1 and the second calls OnCallback2, whatever their names.
            Ui.Button(first, group, second == null ? 0f : -120f, 0f, 200f, 90f, dialog, "OnCallback1");
            if (second != null) Ui.Button(second, group, 120f, 0f, 200f, 90f, dialog, "OnCallback2");
            return group.gameObject;
        }
    }
}

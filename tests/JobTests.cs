/*
 * Each fact builds its own GameObjects with Add and fills inspector fields directly. It sends
 * Awake and Start through Start, then asserts on activeSelf, toggle, animator, scroll and screen
 * state. xUnit builds a new instance for every fact, so the constructor's Engine.Initialize starts
 * each one with no custom variables, and Var sets only the ones that fact needs. Wire points
 * UnityEvent fields at the per-instance raised list, which records the bare field names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Naninovel;
using Naninovel.UI;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// The Engine and Screen stand-ins are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of shared/jobs.md, in its order, with the branches that job rests on.
public class JobTests
{
    /// <summary>
    /// Recorded names are field names only, such as onMouseEnterEvent, with no type prefix.
    /// </summary>
    private readonly List<string> raised = new List<string>();
    private readonly PointerEventData pointer = new PointerEventData();

    public JobTests()
    {
        Engine.Initialize();
    }

    [Fact]
    public void HoverRaisesEnterOnlyWhileInteractableAndExitOnHoverShow()
    {
        var button = Add<Button>();
        var toggle = Add<Toggle>();
        var buttonMoveOn = button.gameObject.AddComponent<ButtonMoveOn>();
        var toggleMoveOn = toggle.gameObject.AddComponent<ToggleMoveOn>();
        var onlyMoveOn = Add<OnlyMoveOn>();
        var hoverShow = Add<HoverShow>();
        // ButtonMoveOn, ToggleMoveOn and OnlyMoveOn each have one event field. HoverShow has two,
        // so its enter and exit both land in raised.
        Wire(buttonMoveOn, toggleMoveOn, onlyMoveOn, hoverShow);
        Start(buttonMoveOn, toggleMoveOn, onlyMoveOn, hoverShow);
        buttonMoveOn.OnPointerEnter(pointer);
        toggleMoveOn.OnPointerEnter(pointer);
        onlyMoveOn.OnPointerEnter(pointer);
        hoverShow.OnPointerEnter(pointer);
        hoverShow.OnPointerExit(pointer);
        Assert.Equal(new[] { "onMouseEnterEvent", "onMouseEnterEvent", "onMouseEnterEvent", "onMouseEnterEvent", "onMouseOutEvent" }, raised);
        raised.Clear();
        // Both enter handlers look at the Selectable on their own GameObject. Once that is not
        // interactable, nothing is raised.
        button.interactable = false;
        toggle.interactable = false;
        buttonMoveOn.OnPointerEnter(pointer);
        toggleMoveOn.OnPointerEnter(pointer);
        Assert.Empty(raised);
    }

    [Fact]
    public void DiscordClickRaisesClickAndRedirectOpensTheUrl()
    {
        var discord = Add<DiscordClick>();
        Wire(discord);
        discord.OnPointerClick(pointer);
        // The stub OpenURL writes to the console, so output is captured for the one call. It is
        // restored before the asserts run.
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        discord.RedirectDiscord();
        Console.SetOut(console);
        Assert.Equal(new[] { "onClickEvent" }, raised);
        Assert.Equal(discord.DiscordUrl, output.ToString().Trim());
    }

    [Fact]
    public void SwitchOcShowsTheNextWrappingRoundAndResetShowsTheFirst()
    {
        var control = Add<ChangeOcControl>();
        control.OCList = Objects(3);
        // The index goes 0 → 1, then 2, then wraps to 0 after the third OC, then 1. ResetIndex
        // brings it back to 0.
        control.SwitchOC();
        Assert.Equal(new[] { false, true, false }, Shown(control.OCList));
        control.SwitchOC();
        control.SwitchOC();
        Assert.Equal(new[] { true, false, false }, Shown(control.OCList));
        control.SwitchOC();
        control.ResetIndex();
        Assert.Equal(new[] { true, false, false }, Shown(control.OCList));
    }

    [Fact]
    public void TheSelectedChapterPanelIsShownAndNoneWhileUnset()
    {
        var start = Add<ChapterStartController>();
        var select = Add<ChapterSelectInstantiate>();
        (start.ChapterList, select.ChapterList) = (Objects(3), Objects(3));
        Start(start, select);
        select.ReplacePrafaps();
        // Add's objects start shown, so an all-hidden result proves that, with no variables set,
        // both scripts hide every panel.
        Assert.DoesNotContain(true, Shown(start.ChapterList.Concat(select.ChapterList)));
        Var("ChapterSelectIndex", "2");
        Var("G_ChapterSelectIndex", "3");
        // Only the start controller gets Start again. The select panels change through
        // ReplacePrafaps alone.
        Start(start);
        select.ReplacePrafaps();
        // The start panels follow the value 2 and the select panels the value 3, each counted from
        // 1.
        Assert.Equal(new[] { false, true, false }, Shown(start.ChapterList));
        Assert.Equal(new[] { false, false, true }, Shown(select.ChapterList));
    }

    [Fact]
    public void ChapterButtonsAreLockedSelectedAndMarkedFinishedByTheVariables()
    {
        // With 2 chapters finished, chapters 1 to 3 are expected interactable and chapter 4 locked
        // with state Disabled. Chapter 2 is expected selected, and the finish marks of chapters 1
        // and 2 shown.
        Var("G_ChapterFinishIndex", "2");
        Var("G_ChapterSelectIndex", "2");
        var chapters = Enumerable.Range(1, 4).Select(index =>
        {
            var toggle = Add<Toggle>();
            var chapter = toggle.gameObject.AddComponent<ChapterButtonDisabled>();
            var finished = toggle.gameObject.AddComponent<ChapterButtonFinished>();
            chapter.ChapterIndex = finished.ChapterIndex = index;
            chapter.button = toggle;
            // The chapter's animator field is left unset. The asserts below still read
            // chapter.animator, so the script is expected to take the Animator on its own
            // GameObject.
            toggle.gameObject.AddComponent<Animator>();
            (chapter.FinishImage, finished.finishImg) = (Hidden(), Hidden());
            // The listener is added before Start, so when Start turns chapter 2 on, isToggleOn
            // runs and sets the Selected trigger.
            toggle.onValueChanged.AddListener(_ => chapter.isToggleOn());
            Start(chapter);
            return chapter;
        }).ToList();
        Assert.Equal(new[] { true, true, true, false }, chapters.Select(chapter => chapter.button.interactable));
        Assert.Equal("Disabled", chapters[3].animator.state);
        Assert.Equal(new[] { false, true, false, false }, chapters.Select(chapter => chapter.button.isOn));
        Assert.Equal(new[] { null, "Selected", null, null }, chapters.Select(chapter => chapter.animator.trigger));
        Assert.Equal("Selected", chapters[1].animator.state);
        Assert.Equal(new[] { true, true, false, false }, Shown(chapters.Select(chapter => chapter.FinishImage)));
        Assert.Equal(new[] { true, true, false, false }, Shown(chapters.Select(chapter => chapter.GetComponent<ChapterButtonFinished>().finishImg)));
        // Turning the toggle off goes through the listener and copies false into the animator's
        // isOn.
        chapters[1].button.isOn = false;
        Assert.False(chapters[1].animator.GetBool("isOn"));
    }

    [Fact]
    public void LocalChangeRaisesTheSoundOfTheLanguage()
    {
        var localization = Add<LocalizationChanged>();
        Wire(localization);
        foreach (var (index, sound) in new[] { (0, "PlayJA"), (1, "PlayEN"), (2, "PlayCN") })
        {
            raised.Clear();
            localization.LocalIndex = index;
            localization.LocalChange();
            Assert.Equal(new[] { sound }, raised);
        }
    }

    [Fact]
    public void ShareButtonsFollowTheLanguage()
    {
        var share = Add<FinishGameButtonController>();
        var buttons = Objects(4);
        (share.QQ, share.weibo, share.twitter, share.discord) = (buttons[0], buttons[1], buttons[2], buttons[3]);
        Start(share);
        // When G_Local is unset, QQ and weibo are expected hidden and twitter and discord shown.
        Assert.Equal(new[] { false, false, true, true }, Shown(buttons));
        Var("G_Local", "CN");
        share.LocalChange();
        Assert.Equal(new[] { true, true, false, false }, Shown(buttons));
    }

    [Fact]
    public void AfterGameExtrasShowOnlyOnceTheGameIsFinished()
    {
        var control = Add<FinishGameControl>();
        control.ShowList = Objects(2);
        // The flag is text; the variable manager converts "0" and "1" on read.
        Var("G_IsFinishGame", "0");
        control.FinishGameShow();
        Assert.Equal(new[] { false, false }, Shown(control.ShowList));
        Var("G_IsFinishGame", "1");
        control.FinishGameShow();
        Assert.Equal(new[] { true, true }, Shown(control.ShowList));
    }

    [Fact]
    public void LogoFollowsTheLanguageAndStaysWhenItIsUnset()
    {
        var image = Add<Image>();
        var logo = image.gameObject.AddComponent<LogoLocalization>();
        logo.image = image;
        image.sprite = new Sprite { name = "Logo" };
        Start(logo);
        logo.LocalizationChange();
        // With G_Local unset, LocalizationChange leaves the existing sprite alone.
        Assert.Equal("Logo", image.sprite.name);
        foreach (var local in new[] { "CN", "JA", "EN" })
        {
            Var("G_Local", local);
            logo.LocalizationChange();
            // The stub names a loaded sprite after the file it found, so the output must hold a
            // TitleUI-Logo file for each of CN, JA and EN.
            Assert.Equal("TitleUI-Logo-" + local, image.sprite.name);
        }
    }

    [Fact]
    public void ResolutionDropdownListsWideModesPreselectsTheNearestWithoutApplyingAndAppliesAPick()
    {
        Screen.resolutions = new[] { Mode(1280, 720, 60), Mode(1600, 1200, 60), Mode(1920, 1080, 144), Mode(1920, 1080, 60), Mode(2560, 1080, 60) };
        Screen.currentResolution = Mode(1920, 1080, 144);
        (Screen.width, Screen.height, Screen.fullScreenMode) = (1600, 900, FullScreenMode.Windowed);
        var dropdown = Add<Dropdown>();
        Start(dropdown.gameObject.AddComponent<GameSettingsResolutionDropdown>());
        // 1600×1200 and 2560×1080 are dropped, leaving the three 16:9 modes in their listed order.
        // Index 1 matches the current 1920×1080 144Hz.
        Assert.Equal(new[] { "1280×720 60Hz", "1920×1080 144Hz", "1920×1080 60Hz" }, dropdown.options.Select(option => option.text));
        Assert.Equal(1, dropdown.value);
        // Preselecting must not apply anything: the window stays 1600×900 and the current rate
        // stays 144.
        Assert.Equal((1600, 900, 144), (Screen.width, Screen.height, Screen.currentResolution.refreshRate));
        // 2 differs from the preselected 1, so the change fires and applies 1920×1080 60Hz,
        // keeping the windowed mode.
        dropdown.value = 2;
        Assert.Equal((1920, 1080, 60, FullScreenMode.Windowed), (Screen.width, Screen.height, Screen.currentResolution.refreshRate, Screen.fullScreenMode));
    }

    [Fact]
    public void ContactUsShowsOnlyAfterTheDemo()
    {
        foreach (var (finished, shown) in new[] { ("0", false), ("1", true) })
        {
            Var("G_FinishDemo", finished);
            var contact = Add<TitleContactUs>();
            // Each case starts from the opposite state, so the assert proves that Start changed
            // it: shown and then hidden for "0", hidden and then shown for "1".
            contact.gb = shown ? Hidden() : new GameObject("Contact");
            Start(contact);
            Assert.Equal(shown, contact.gb.activeSelf);
        }
    }

    [Fact]
    public void TitleToggleThatIsOnCrossFadesToSelectedAndCopiesItsState()
    {
        var toggle = Add<Toggle>();
        // The toggle is turned on before the transition is added, so the change fires with no
        // listener and Start must read the state itself.
        toggle.isOn = true;
        var transition = toggle.gameObject.AddComponent<ToggleAnimatorTransition>();
        transition.button = toggle;
        var animator = toggle.gameObject.AddComponent<Animator>();
        toggle.onValueChanged.AddListener(_ => transition.isToggleOn());
        Start(transition);
        Assert.True(animator.GetBool("isOn"));
        Assert.Equal("Selected", animator.state);
        toggle.isOn = false;
        Assert.False(animator.GetBool("isOn"));
    }

    [Fact]
    public void OstToggleRaisesPlayOnlyWhenTurnedOn()
    {
        var toggle = Add<Toggle>();
        var ost = toggle.gameObject.AddComponent<OstToggleOnPlay>();
        Wire(ost);
        toggle.onValueChanged.AddListener(_ => ost.OnToggleValueChanged());
        toggle.isOn = true;
        toggle.isOn = false;
        Assert.Equal(new[] { "PlayOstEvent" }, raised);
    }

    [Fact]
    public void ScrollResetTakesItsOwnScrollRectAndMovesToTop()
    {
        var scroll = Add<ScrollRect>();
        var reset = scroll.gameObject.AddComponent<ScrollResetToTop>();
        // reset gets no ScrollRect from the test; Start has to find the one on its own GameObject.
        Start(reset);
        scroll.verticalNormalizedPosition = 0.25f;
        reset.MoveToTop();
        // A vertical normalized position of 1 is the top.
        Assert.Equal(1f, scroll.verticalNormalizedPosition);
    }

    [Fact]
    public void SettingsOpenOnBasic()
    {
        foreach (var settings in new MonoBehaviour[] { Add<SettingPanelInit>(), Add<SettingPanelInitial>() })
        {
            // The panels start opposite to the expected result: basic hidden, text and sound
            // shown.
            var panels = new[] { Hidden(), new GameObject("Text"), new GameObject("Sound") };
            var values = new object[] { panels[0], panels[1], panels[2], settings.gameObject.AddComponent<Toggle>(), settings.gameObject.AddComponent<Animator>() };
            foreach (var (field, value) in new[] { "BasicPanel", "TextPanel", "SoundPanel", "BasicButton", "animator" }.Zip(values))
            {
                // GetField without flags finds only public fields, so both classes need all five
                // fields public.
                settings.GetType().GetField(field).SetValue(settings, value);
            }
            Start(settings);
            Assert.Equal(new[] { true, false, false }, Shown(panels));
            Assert.True(settings.GetComponent<Toggle>().isOn);
            Assert.Equal("Selected", settings.GetComponent<Animator>().state);
        }
    }

    [Fact]
    public void TextBackgroundIsAsWideAsTheTextPlusPadding()
    {
        var background = Add<TextBgWidthAuto>();
        background.backgroundImage = background.gameObject.AddComponent<Image>();
        var backgroundRect = background.gameObject.AddComponent<RectTransform>();
        // The text is 200 wide and the padding 20, so the expected width is 220. The height of 40
        // stays.
        backgroundRect.sizeDelta = new Vector2(50, 40);
        background.text = new GameObject("Text");
        var textRect = background.text.AddComponent<RectTransform>();
        textRect.sizeDelta = new Vector2(200, 30);
        background.padding = 20;
        Start(background);
        Assert.Equal((220f, 40f), (backgroundRect.sizeDelta.x, backgroundRect.sizeDelta.y));
        textRect.sizeDelta = new Vector2(300, 30);
        // After the text grows to 300, Update alone must widen the background to 320.
        background.gameObject.SendMessage("Update");
        Assert.Equal((320f, 40f), (backgroundRect.sizeDelta.x, backgroundRect.sizeDelta.y));
    }

    [Fact]
    public void TipImageLoadsTheNamedSpriteAndBlankNamesHideIt()
    {
        var tips = Add<TipsImageLoad>();
        tips.imageContainer = Hidden();
        tips.TipsImage = tips.imageContainer.AddComponent<Image>();
        tips.ImageName = "UI/TitleUI_Textture/TitleUI-Logo-EN";
        tips.ImageLoading();
        Assert.True(tips.imageContainer.activeSelf);
        Assert.Equal("TitleUI-Logo-EN", tips.TipsImage.sprite.name);
        // Null, empty and whitespace names are all expected to hide the container. It is shown
        // again before each case, so each one proves the hiding.
        foreach (var imageName in new[] { null, "", " " })
        {
            tips.imageContainer.SetActive(true);
            tips.ImageName = imageName;
            tips.ImageLoading();
            Assert.False(tips.imageContainer.activeSelf);
        }
    }

    [Fact]
    public void ToastTriggersAfterAndBefore()
    {
        var toast = Add<ToastAnimatorControl>();
        toast.animator = toast.gameObject.AddComponent<Animator>();
        toast.AniStart();
        Assert.Equal("After", toast.animator.trigger);
        toast.AniEnd();
        Assert.Equal("Before", toast.animator.trigger);
    }

    [Fact]
    public void VersionTextShowsTheBundleVersion()
    {
        var text = Add<TMP_Text>();
        text.gameObject.AddComponent<VersionTextShow>();
        Start(text);
        // The expected version is the bundleVersion line in ProjectSettings/ProjectSettings.asset
        // under the test output.
        Assert.Equal("1.0", text.text);
        var path = Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "ProjectSettings.asset");
        var settings = File.ReadAllText(path);
        try
        {
            // Replace changes every "1.0" in the file, not only the version line. The finally
            // block writes the original text back.
            File.WriteAllText(path, settings.Replace("1.0", "2.1.3"));
            Start(text);
            Assert.Equal("2.1.3", text.text);
        }
        finally
        {
            File.WriteAllText(path, settings);
        }
    }

    private static T Add<T>() where T : Component, new() => new GameObject(typeof(T).Name).AddComponent<T>();

    /// <summary>
    /// Names count from 0 here.
    /// </summary>
    private static GameObject[] Objects(int count) => Enumerable.Range(0, count).Select(index => new GameObject("Object " + index)).ToArray();

    private static GameObject Hidden()
    {
        var gameObject = new GameObject("Hidden");
        gameObject.SetActive(false);
        return gameObject;
    }

    private static bool[] Shown(IEnumerable<GameObject> gameObjects) => gameObjects.Select(gameObject => gameObject.activeSelf).ToArray();

    private static void Var(string name, string value) => Engine.GetService<ICustomVariableManager>().SetVariableValue(name, value);

    // Awake then Start, as Unity sends them.
    private static void Start(params Component[] components)
    {
        // A message goes to the whole GameObject, so two components of one object passed here
        // would each be called twice.
        foreach (var message in new[] { "Awake", "Start" })
        {
            foreach (var component in components)
            {
                component.gameObject.SendMessage(message);
            }
        }
    }

    // Sets each UnityEvent field of the components, private [SerializeField] ones too, to one that records its name.
    private void Wire(params Component[] components)
    {
        foreach (var component in components)
        {
            foreach (var field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(field => field.FieldType == typeof(UnityEvent)))
            {
                var unityEvent = new UnityEvent();
                // field is a new variable in each pass of the foreach, so each listener records
                // its own field's name.
                unityEvent.AddListener(() => raised.Add(field.Name));
                field.SetValue(component, unityEvent);
            }
        }
    }

    private static Resolution Mode(int width, int height, uint hertz) => new Resolution { width = width, height = height, refreshRateRatio = new RefreshRate { numerator = hertz, denominator = 1 } };
}

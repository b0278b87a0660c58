// Plays the host's part that Unity and Naninovel play in the game: starts the engine and sets each NAME=VALUE argument
// as a custom variable, builds one scene of the game's scripts with their inspector fields and wiring, sends Awake,
// Start and one Update, then plays the player once through every job and prints what each script did.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Naninovel;
using Naninovel.UI;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// Make records every GameObject in the scene list, so the message loop further down reaches each
// script in creation order. Inspector fields are set directly, or through Set when they are
// private. Wire swaps a UnityEvent field for one that appends "Type.field" to raised, and Raise
// clears that list, runs one action and prints what it gathered. Initialize has to come first:
// before it the stub's GetService returns null, so setting a variable would throw.
Engine.Initialize();
foreach (var argument in args)
{
    // The limit of two parts keeps any later '=' in the value, so "A=b=c" sets A to "b=c". An
    // argument without '=' gives a single part, and pair[1] then throws IndexOutOfRangeException.
    var pair = argument.Split('=', 2);
    // Values are stored as text; the variable manager converts them only when a script reads them,
    // so "2" later reads as an int.
    Engine.GetService<ICustomVariableManager>().SetVariableValue(pair[0], pair[1]);
}

// These are the same five modes as the resolution test, which expects the dropdown to keep only
// the three 16:9 ones and preselect 1920×1080 144Hz.
Screen.resolutions = new[] { Mode(1280, 720, 60), Mode(1600, 1200, 60), Mode(1920, 1080, 144), Mode(1920, 1080, 60), Mode(2560, 1080, 60) };
Screen.currentResolution = Mode(1920, 1080, 144);
// The window (1600×900) differs from currentResolution (1920×1080). A printout that still shows
// 1600×900 after Start therefore proves that Start preselected a mode without applying it.
Screen.width = 1600;
Screen.height = 900;
Screen.fullScreenMode = FullScreenMode.Windowed;

var scene = new List<GameObject>();
var raised = new List<string>();

var button = Add<Button>("Start button");
// ButtonMoveOn sits on the Button's own GameObject. Clearing that Button's interactable flag later
// is what holds its enter event back.
var buttonMoveOn = button.gameObject.AddComponent<ButtonMoveOn>();
// Wire sets the field by name. A misspelt name makes GetField return null, and the SetValue call
// then throws NullReferenceException.
Wire(buttonMoveOn, "onMouseEnterEvent");
var toggleMoveOn = Add<Toggle>("Gallery toggle").gameObject.AddComponent<ToggleMoveOn>();
Wire(toggleMoveOn, "onMouseEnterEvent");
var onlyMoveOn = Add<OnlyMoveOn>("Back button");
Wire(onlyMoveOn, "onMouseEnterEvent");
var hoverShow = Add<HoverShow>("Help icon");
Wire(hoverShow, "onMouseEnterEvent");
Wire(hoverShow, "onMouseOutEvent");
var discordClick = Add<DiscordClick>("Discord button");
// The returned event also gets RedirectDiscord. A click therefore records
// DiscordClick.onClickEvent and prints the link through the stub's OpenURL.
Wire(discordClick, "onClickEvent").AddListener(discordClick.RedirectDiscord);

var changeOc = Add<ChangeOcControl>("OC switcher");
changeOc.OCList = Many("OC ", 3);

var chapterStart = Add<ChapterStartController>("Chapter start");
chapterStart.ChapterList = Many("Start panel ", 3);
var chapterSelect = Add<ChapterSelectInstantiate>("Chapter select");
chapterSelect.ChapterList = Many("Select panel ", 3);
// The loop builds chapters 1 to 3. Each is one Toggle carrying both chapter scripts and an
// Animator, with its finish image and finished mark starting hidden. What Start shows for them
// depends on the G_ChapterFinishIndex and G_ChapterSelectIndex arguments.
var chapterButtons = Enumerable.Range(1, 3).Select(index =>
{
    var toggle = Add<Toggle>("Chapter " + index);
    var chapter = toggle.gameObject.AddComponent<ChapterButtonDisabled>();
    chapter.ChapterIndex = index;
    chapter.button = toggle;
    chapter.animator = toggle.gameObject.AddComponent<Animator>();
    chapter.FinishImage = Make($"Chapter {index} finish image", false);
    var finished = toggle.gameObject.AddComponent<ChapterButtonFinished>();
    finished.ChapterIndex = index;
    finished.finishImg = Make($"Chapter {index} finished mark", false);
    // The stub Toggle fires only on a real change of isOn. This listener stands in for the
    // inspector wiring that routes that change to isToggleOn.
    toggle.onValueChanged.AddListener(_ => chapter.isToggleOn());
    return (chapter, finished);
}).ToList();

var localization = Add<LocalizationChanged>("Language sound");
Wire(localization, "PlayJA");
Wire(localization, "PlayEN");
Wire(localization, "PlayCN");
var share = Add<FinishGameButtonController>("Share buttons");
share.QQ = Make("QQ");
share.weibo = Make("weibo");
share.twitter = Make("twitter");
share.discord = Make("discord");
var finishGame = Add<FinishGameControl>("After-game extras");
finishGame.ShowList = Many("Extra ", 2);
var logo = Add<Image>("Logo");
var logoLocalization = logo.gameObject.AddComponent<LogoLocalization>();
logoLocalization.image = logo;
var dropdown = Add<Dropdown>("Resolution");
dropdown.gameObject.AddComponent<GameSettingsResolutionDropdown>();
var contactUs = Add<TitleContactUs>("Contact us");
contactUs.gb = Make("Contact us button");
var titleToggle = Add<Toggle>("Title toggle");
// isOn is set before the transition exists, so the change fires with no listener. Start then finds
// a toggle that is already on and, as the title toggle test expects, cross-fades to Selected.
titleToggle.isOn = true;
var titleTransition = titleToggle.gameObject.AddComponent<ToggleAnimatorTransition>();
titleTransition.button = titleToggle;
titleTransition.animator = titleToggle.gameObject.AddComponent<Animator>();
titleToggle.onValueChanged.AddListener(_ => titleTransition.isToggleOn());
var ostToggle = Add<Toggle>("OST toggle");
var ost = ostToggle.gameObject.AddComponent<OstToggleOnPlay>();
Wire(ost, "PlayOstEvent");
ostToggle.onValueChanged.AddListener(_ => ost.OnToggleValueChanged());
var scrollReset = Add<ScrollRect>("Tips scroll").gameObject.AddComponent<ScrollResetToTop>();

// Both settings classes get the same five fields by name. The basic panel starts hidden and the
// text and sound panels shown, the opposite of what the settings test expects after Start, so the
// printout shows Start's work.
var settingPanels = new MonoBehaviour[] { Add<SettingPanelInit>("Settings"), Add<SettingPanelInitial>("Settings initial") }.Select(settings =>
{
    var panels = new[] { "BasicPanel", "TextPanel", "SoundPanel" }.Select(field =>
    {
        var panel = Make($"{settings.gameObject.name} {field}", field != "BasicPanel");
        Set(settings, field, panel);
        return panel;
    }).ToArray();
    // The Toggle and Animator go on the settings object itself, so the later GetComponent calls in
    // the printout find them.
    Set(settings, "BasicButton", settings.gameObject.AddComponent<Toggle>());
    Set(settings, "animator", settings.gameObject.AddComponent<Animator>());
    return (settings, panels);
}).ToList();

// The background starts at 100×40 and the text is 200 wide with a padding of 20. The background
// test expects the width to become text width plus padding, so 220×40 after Update, with the
// height kept.
var textBg = Add<TextBgWidthAuto>("Text background");
textBg.backgroundImage = textBg.gameObject.AddComponent<Image>();
var backgroundRect = textBg.gameObject.AddComponent<RectTransform>();
backgroundRect.sizeDelta = new Vector2(100, 40);
textBg.text = Make("Text");
var textRect = textBg.text.AddComponent<RectTransform>();
textRect.sizeDelta = new Vector2(200, 30);
textBg.padding = 20;
var tips = Add<TipsImageLoad>("Tips");
// The container starts hidden. ImageLoading shows it for a name that loads and hides it for a
// blank name.
tips.imageContainer = Make("Tip image container", false);
tips.TipsImage = tips.imageContainer.AddComponent<Image>();
var toast = Add<ToastAnimatorControl>("Toast");
toast.animator = toast.gameObject.AddComponent<Animator>();
var version = Add<TMP_Text>("Version");
version.gameObject.AddComponent<VersionTextShow>();
// These two objects get no fields, only the Awake, Start and Update messages.
Add<ChapterControll>("Chapter control");
Add<TitleOstButton>("OST button");

// The message loop is the outer one, so every object gets Awake before any gets Start, and Start
// before Update. The stub's SendMessage ignores activeSelf, so hidden objects are reached as well.
foreach (var message in new[] { "Awake", "Start", "Update" })
{
    foreach (var gameObject in scene)
    {
        gameObject.SendMessage(message);
    }
}

Print("After Start: ChapterStartController", Shown(chapterStart.ChapterList));
foreach (var (chapter, finished) in chapterButtons)
{
    Print($"After Start: chapter {chapter.ChapterIndex}", $"interactable {chapter.button.interactable}, on {chapter.button.isOn}, {Animated(chapter.animator)}, {Shown(chapter.FinishImage, finished.finishImg)}");
}
Print("After Start: share buttons", Shown(share.QQ, share.weibo, share.twitter, share.discord));
Print("After Start: TitleContactUs", Shown(contactUs.gb));
Print("After Start: title toggle", Animated(titleTransition.animator));
foreach (var (settings, panels) in settingPanels)
{
    Print($"After Start: {settings.GetType().Name}", $"{Shown(panels)}, BasicButton on {settings.GetComponent<Toggle>().isOn}, {Animated(settings.GetComponent<Animator>())}");
}
Print("After Start and Update: text background", Size(backgroundRect));
Print("After Start: version text", version.text);
// The chosen text is indexed by the dropdown's value. With the screen set above, the resolution
// test expects 1920×1080 144Hz here.
Print("After Start: resolution options", string.Join(", ", dropdown.options.Select(option => option.text)) + $"; chosen {dropdown.options[dropdown.value].text}");
Print("After Start: screen", ScreenShown());

// One event object serves every call; the stub PointerEventData carries no data.
var pointer = new PointerEventData();
Raise("Pointer enter ButtonMoveOn", () => buttonMoveOn.OnPointerEnter(pointer));
Raise("Pointer enter ToggleMoveOn", () => toggleMoveOn.OnPointerEnter(pointer));
Raise("Pointer enter OnlyMoveOn", () => onlyMoveOn.OnPointerEnter(pointer));
Raise("Pointer enter HoverShow", () => hoverShow.OnPointerEnter(pointer));
Raise("Pointer exit HoverShow", () => hoverShow.OnPointerExit(pointer));
button.interactable = false;
// With the button no longer interactable, this line prints "raised nothing".
Raise("Pointer enter ButtonMoveOn, its button not interactable", () => buttonMoveOn.OnPointerEnter(pointer));
Raise("Click DiscordClick", () => discordClick.OnPointerClick(pointer));
// Each SwitchOC shows the next OC and hides the rest, wrapping past the last one. ResetIndex shows
// the first, as the job test checks.
changeOc.SwitchOC();
Print("SwitchOC", Shown(changeOc.OCList));
changeOc.SwitchOC();
Print("SwitchOC", Shown(changeOc.OCList));
changeOc.ResetIndex();
Print("ResetIndex", Shown(changeOc.OCList));
// The preselected index is 1, so setting 0 is a change and fires onValueChanged. The script then
// applies 1280×720 through Screen.SetResolution and keeps Windowed, so both the window and
// currentResolution become 1280×720 60Hz.
dropdown.value = 0;
Print($"Resolution picked: {dropdown.options[0].text}", ScreenShown());
// Turning the toggle on fires its listener, which raises PlayOstEvent. Per the OST test, turning
// it off would raise nothing.
Raise("OST toggle on", () => ostToggle.isOn = true);
for (var index = 0; index < 3; index++)
{
    // Indexes 0, 1 and 2 raise PlayJA, PlayEN and PlayCN in turn.
    localization.LocalIndex = index;
    Raise($"LocalChange, LocalIndex {index}", localization.LocalChange);
}
// With no G_Local argument, QQ and weibo end up hidden and twitter and discord shown. G_Local=CN
// flips all four.
share.LocalChange();
Print("Share buttons LocalChange", Shown(share.QQ, share.weibo, share.twitter, share.discord));
// The first name is looked up under Assets/Resources in the build output, with any extension. The
// blank name " " hides the container.
foreach (var imageName in new[] { "UI/TitleUI_Textture/TitleUI-Logo-EN", " " })
{
    tips.ImageName = imageName;
    tips.ImageLoading();
    Print($"Tip image \"{imageName}\"", $"{Shown(tips.imageContainer)}, sprite {tips.TipsImage.sprite?.name}");
}
// The stub Animator keeps only the last trigger, so these print After and then Before.
toast.AniStart();
Print("Toast AniStart", Animated(toast.animator));
toast.AniEnd();
Print("Toast AniEnd", Animated(toast.animator));
scrollReset.scrollRect.verticalNormalizedPosition = 0.25f;
Print("Scrolled down", scrollReset.scrollRect.verticalNormalizedPosition);
// MoveToTop sets the position to 1, the top, whatever it was before (0.25 here).
scrollReset.MoveToTop();
Print("MoveToTop", scrollReset.scrollRect.verticalNormalizedPosition);
// With the text now 300 wide, Update recomputes the background as 300 + 20 = 320, giving 320×40.
textRect.sizeDelta = new Vector2(300, 30);
textBg.gameObject.SendMessage("Update");
Print("Wider text, then Update: text background", Size(backgroundRect));
// The extras are shown only when the G_IsFinishGame argument is 1.
finishGame.FinishGameShow();
Print("FinishGameShow", Shown(finishGame.ShowList));
// The panel shown is the one numbered by G_ChapterSelectIndex, counted from 1, so "3" shows Select
// panel 3. If the variable is unset, every panel is hidden.
chapterSelect.ReplacePrafaps();
Print("ReplacePrafaps", Shown(chapterSelect.ChapterList));
// When G_Local is unset, the sprite stays as it was, here none. CN, JA or EN loads TitleUI-Logo-
// plus that code.
logoLocalization.LocalizationChange();
Print("Logo LocalizationChange", logo.sprite?.name ?? "no sprite");

// The refresh rate is a whole number of hertz over 1, so refreshRate rounds back to the same
// number.
static Resolution Mode(int width, int height, uint hertz) => new Resolution { width = width, height = height, refreshRateRatio = new RefreshRate { numerator = hertz, denominator = 1 } };

// Every object goes through here and into the scene list, which is the only way the message loop
// reaches it.
GameObject Make(string name, bool active = true)
{
    var gameObject = new GameObject(name);
    gameObject.SetActive(active);
    scene.Add(gameObject);
    return gameObject;
}

T Add<T>(string name) where T : Component, new() => Make(name).AddComponent<T>();

// Names count from 1, so Many("OC ", 3) makes OC 1, OC 2 and OC 3.
GameObject[] Many(string name, int count) => Enumerable.Range(1, count).Select(index => Make(name + index)).ToArray();

// Sets a field, private [SerializeField] ones too, as Unity's serializer does.
static void Set(object component, string field, object value) => component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);

// The recorded name joins the script type with the field, such as HoverShow.onMouseOutEvent.
UnityEvent Wire(Component component, string field)
{
    var unityEvent = new UnityEvent();
    unityEvent.AddListener(() => raised.Add($"{component.GetType().Name}.{field}"));
    Set(component, field, unityEvent);
    return unityEvent;
}

// Clearing first leaves only the events raised by this one action in the printout.
void Raise(string what, Action action)
{
    raised.Clear();
    action();
    Print(what, "raised " + (raised.Count == 0 ? "nothing" : string.Join(", ", raised)));
}

static void Print(string what, object result) => Console.WriteLine($"{what}: {result}");

static string Shown(params GameObject[] gameObjects) => string.Join(", ", gameObjects.Select(gameObject => gameObject.name + (gameObject.activeSelf ? " shown" : " hidden")));

// GetBool gives false for a parameter never set, and the stub keeps only the last trigger and
// cross-faded state.
static string Animated(Animator animator) => $"animator isOn {animator.GetBool("isOn")}, trigger {animator.trigger ?? "none"}, state {animator.state ?? "none"}";

static string Size(RectTransform rect) => $"{rect.sizeDelta.x}×{rect.sizeDelta.y}";

static string ScreenShown() => $"{Screen.width}×{Screen.height} {Screen.fullScreenMode}, current {Screen.currentResolution.width}×{Screen.currentResolution.height} {Screen.currentResolution.refreshRate}Hz";

// The levels that the scene files would hold, built as the engine loads them: each object with
// its components and the field values the scenes set. No other content.
using CameraTransitions;
using UnityEngine;

/// <summary>
/// Makes each level's objects in code as the engine loads it. Each object is placed under a given
/// parent and wired by setting public fields, as a scene's saved values would be.
/// </summary>
public static class Scenes
{
    /// <summary>The card-set ids that CardSetInfo.LoadById names, one menu tile each.</summary>
    public static readonly string[] cardSetIds = {
        "zMoreApps", "AnimalsFullDemo", "zAnimalsFree", "zNature", "zVegeFruits", "zHuman", "zTransport",
        "AnimalsHome", "AnimalsWorld", "AnimalsForest", "Birds", "Insects", "Underwater",
        "Fruits", "Vegetables", "Berries", "Flowers", "Mushrooms", "Nature", "NaturalPhenomenons", "Seasons",
        "Transport", "Instruments", "Professions", "Musical Instruments", "Tableware", "Furniture", "Clothes", "Buildings" };

    /// <summary>
    /// Settings (3), or any other index, builds nothing and only logs a line.
    /// </summary>
    public static void Build(int level)
    {
        switch (level) {
        case Levels.mainMenu: BuildMainMenu(); break;
        case Levels.slideShow: BuildSlideShow(); break;
        case Levels.appInfo: BuildAbout(); break;
        default: Debug.Log("Level " + level + " (settings): no script of this code belongs there"); break;
        }
    }

    /// <summary>
    /// x and y are local to the parent, or world positions when parent is null; z is always 0.
    /// </summary>
    private static GameObject New(string name, Transform parent, float x = 0f, float y = 0f)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, 0f);
        return go;
    }

    /// <summary>
    /// Each call makes a fresh GameObject, so components that must share an object are added with
    /// AddComponent on an existing one.
    /// </summary>
    private static T Add<T>(string name, Transform parent) where T : Component, new()
    {
        return New(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// No long click is set. A null target makes MyButton message the button's own object, and a
    /// null functionName makes a click send nothing.
    /// </summary>
    private static MyButton Button(string name, Transform parent, GameObject target, string functionName)
    {
        MyButton button = Add<MyButton>(name, parent);
        button.messageTarget = target;
        button.functionName = functionName;
        return button;
    }

    /// <summary>The UI root, 800 units high, and its camera showing it at one unit a pixel.</summary>
    private static Transform NewRoot(out Camera uiCamera)
    {
        Transform root = Add<UIRoot>("UI Root", null).transform;
        uiCamera = Add<Camera>("UI Camera", root);
        // Orthographic size is half the view's height, so 400 shows 800 units from top to bottom.
        uiCamera.orthographicSize = 400f;
        return root;
    }

    private static void BuildMainMenu()
    {
        Camera uiCamera;
        Transform root = NewRoot(out uiCamera);
        // A single click clip, shared by every menu tile: 4410 samples in one channel at 44100 Hz
        // last 0.1 seconds.
        AudioClip click = AudioClip.Create("click", 4410, 1, 44100, false);

        // The menu camera object carries the dragging, the viewport fitting and both menu scripts,
        // so a message sent to it reaches all of them.
        GameObject menuCamera = New("Menu Camera", root);
        MyDraggableCamera draggable = menuCamera.AddComponent<MyDraggableCamera>();
        MyViewPort viewPort = menuCamera.AddComponent<MyViewPort>();
        viewPort.sourceCamera = uiCamera;
        // The corners span x from -600 to 600 and y from 300 to -200, a region of 1200 by 500 root
        // units.
        viewPort.topLeft = New("Menu TopLeft", root, -600f, 300f).transform;
        viewPort.bottomRight = New("Menu BottomRight", root, 600f, -200f).transform;
        MainScreenInit init = menuCamera.AddComponent<MainScreenInit>();
        menuCamera.AddComponent<MainScreenMain>();

        UILabel hint = Add<UILabel>("HintLabel", root);
        init.itemGrid = Add<UIGrid>("Grid", root);
        // The grid's active tiles bound the drag, so the camera stays between the x of the first
        // tile and the last.
        draggable.rootForBounds = init.itemGrid.transform;
        foreach (string id in cardSetIds) {
            MainMenuItem item = Add<MainMenuItem>(id, init.itemGrid.transform);
            item.cardSetId = id;
            item.cardSetInfo = new CardSetInfo(id);
            item.labelHint = hint;
            item.clickSound = click;
            // Each tile passes its drags to the menu camera, so a drag that starts on a tile moves
            // the menu.
            item.gameObject.AddComponent<MyDragCamera>().draggableCamera = draggable;
        }

        // Language and About message the menu camera. Their functionName is null, so a plain click
        // sends nothing, and About sends its long-click message after a one-second hold.
        init.buttonLanguage = Button("ButtonLanguage", root, menuCamera, null);
        MyButton about = Button("ButtonAbout", root, menuCamera, null);
        about.functionNameLongClick = "OnButtonAboutLongClick";
        about.longClickSecs = 1f;
        // With a null target the hint button would message itself; it starts hidden.
        init.hintMessageSun = Button("HintMessageSun", root, null, null);
        init.hintMessageSun.gameObject.SetActive(false);

        ShowOneAdOnly ads = Add<ShowOneAdOnly>("Ads", root);
        ads.gameObject.AddComponent<UIGrid>();
        ads.Ad1_AppId = AppInfo.ID.VegeFruits;
        // Each ad image sits under a child named after its app, and the Ads object is a grid as
        // well.
        ads.Ad1_Image = Add<UITexture>("Ad Image", New("VegeFruits", ads.transform).transform);
        ads.Ad2_AppId = AppInfo.ID.HumanWorld;
        ads.Ad2_Image = Add<UITexture>("Ad Image", New("HumanWorld", ads.transform).transform);
        ads.filmFillerRight = Add<UIAnchor>("FilmFillerRight", root);

        // The analytics object starts inactive, so its Start does not run from the scene;
        // StartGoogleAnalytics gets it as a prefab.
        GoogleAnalyticsV4 prefab = Add<GoogleAnalyticsV4>("GoogleAnalyticsV4", null);
        prefab.gameObject.SetActive(false);
        Add<StartGoogleAnalytics>("StartGoogleAnalytics", null).googleAnalyticsPrefab = prefab;
        Add<GALogScreen>("GALogScreen", null).screenName = "MainMenu";

        SocialNetworkLogoutButton social = Add<SocialNetworkLogoutButton>("SocialNetworks", root);
        social.vk = social.gameObject.AddComponent<MyVkontakte>();
        social.fb = social.gameObject.AddComponent<MyFacebook>();
        social.logoutButton = Button("LogoutButton", social.transform, social.gameObject, "LogountButtonClick");
        // The logout button messages the social object and starts hidden.
        social.logoutButton.gameObject.SetActive(false);

        UIAtlas atlas = Add<UIAtlas>("Atlas", null);
        // The atlas holds only four sprites, each named by a colour.
        foreach (string colour in new[] { "red", "green", "blue", "yellow" }) {
            atlas.spriteList.Add(new UIAtlas.Sprite { name = colour });
        }
        Balloon balloon = Add<Balloon>("Balloon", root);
        balloon.moveAndDie = true;
        balloon.sprite = Add<UIFilledSprite>("Balloon Sprite", balloon.transform);
        balloon.sprite.atlas = atlas;

        TransformResizer film = Add<TransformResizer>("Film", root);
        film.target = film.transform;
        MyViewPort filmViewPort = Add<MyViewPort>("Film Camera", root);
        filmViewPort.sourceCamera = uiCamera;
        // The film viewport is the strip from y 400 to 300 across x -640 to 640, which is the top
        // 100 units of the 800-unit view.
        filmViewPort.topLeft = New("Film TopLeft", root, -640f, 400f).transform;
        filmViewPort.bottomRight = New("Film BottomRight", root, 640f, 300f).transform;
    }

    private static void BuildSlideShow()
    {
        Camera uiCamera;
        Transform root = NewRoot(out uiCamera);
        SlideShowControl control = Add<SlideShowControl>("SlideShow", root);
        control.gameObject.AddComponent<CameraTransitionsAssistant>();
        control.cardView1 = NewCardView("1", root);
        control.cardView2 = NewCardView("2", root);
        // With a null target, the click message goes to the back button's own object.
        control.buttonBack = Button("ButtonBack", root, null, "OnCardClicked");

        UIButton menu = Add<UIButton>("ButtonMenu", root);
        menu.gameObject.AddComponent<BackToMenuOnClick>();
        // The button's tween target is its own object, which also carries the label.
        menu.tweenTarget = menu.gameObject.AddComponent<UILabel>().gameObject;
        Add<ShowHideButtons>("Buttons", root).buttonList = new[] { menu };
        // Like the root, these objects have no parent.
        Add<StudyCardsMain>("StudyCardsMain", null);
        Add<GALogScreenOnDestroy>("GALogScreenOnDestroy", null).screenName = "SlideShow";
    }

    private static SlideShowCardView NewCardView(string n, Transform root)
    {
        SlideShowCardView view = Add<SlideShowCardView>("CardView" + n, root);
        view.infoLabel = Add<MyLabel>("Label" + n, view.transform);
        view.studyCard = Add<StudyCard>("Card" + n, view.transform);
        view.studyCard.texture = view.studyCard.gameObject.AddComponent<UITexture>();
        // Only the first view's camera starts enabled, so the second view is hidden until the
        // cameras are switched.
        Add<Camera>("Camera" + n, view.transform).enabled = n == "1";
        return view;
    }

    private static void BuildAbout()
    {
        Camera uiCamera;
        Transform root = NewRoot(out uiCamera);
        About about = Add<About>("About", root);
        about.labelAppName = Add<UILabel>("AppName", root);
        about.labelVersion = Add<UILabel>("Version", root);
        about.labelVote = Add<UILabel>("Vote", root);
        // Each About button messages the About object, so these names must match the methods that
        // About receives.
        Button("Website", root, about.gameObject, "OnWebsiteClick");
        Button("Email", root, about.gameObject, "OnEmailClick");
        Button("Rate", root, about.gameObject, "OnRateClick");
        Button("Close", root, about.gameObject, "OnCloseClick");
    }
}

/*
 * Builds a play scene in code, with named child objects, colliders and script fields placed in
 * world units around a home point. Build creates the ground, gilli, cameras and fielders first,
 * then the batter, the danda camera, the meters, the HUD and GameManager with every field it
 * reads. After that come the camera controller, the sounds and the scenery. The scene name picks
 * the target set and the extras: Tutorial gets no extras and no bowler, and the bowler appears
 * only in SingleWicket mode. Ground turns offsets from home into world positions, and most helpers
 * use it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds a play scene (Village, Stadium, Street, Tutorial) as its scene file would hold it. The batter
/// stands at the home circle near (-14.87, -11.6, 140) on a ground whose top is y = -11.6, and strikes
/// toward -z, where the fielders, targets and golden gillis wait.
/// </summary>
public static class PlayScene
{
    /// <summary>
    /// The ground box is centred 50 below this and is 100 tall, so its top is exactly GroundTop:
    /// -11.6 - 50 + 50 = -11.6.
    /// </summary>
    const float GroundTop = -11.6f;
    /// <summary>
    /// The gilli starts 0.1 above the ground top (-11.5 against -11.6) at the home point.
    /// </summary>
    static readonly Vector3 GilliStart = new Vector3(-14.87f, -11.5f, 140f);
    /// <summary>
    /// Given to CameraController as the main camera's position.
    /// </summary>
    static readonly Vector3 MainCamPos = new Vector3(-10.1f, -9.6f, 145.1f);
    /// <summary>
    /// The world position of the CamEffect pivot that holds the main camera rig.
    /// </summary>
    static readonly Vector3 CamEffectPos = new Vector3(-28.06206f, 25.86739f, 114.0296f);

    public static void Build(string sceneName)
    {
        // Read again when the skip button is clicked and to leave out the extras and the bowler.
        bool tutorial = sceneName == "Tutorial";
        // SingleWicket is chosen by comparing the saved ChallengeMode string with the enum's name.
        bool singleWicket = GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.SingleWicket.ToString();

        // The world.
        // Thick, so that no strike or throw sinks past its middle in one physics step and is pushed out underneath.
        var ground = SceneKit.Make("Ground", null, new Vector3(GilliStart.x, GroundTop - 50f, -100f), "ground");
        // The box is 1200 wide and deep, centred at x = GilliStart.x and z = -100, so it spans z
        // from -700 to 500. That covers home at z 140 and the far targets near z -292.
        SceneKitPlay.Box(ground, new Vector3(1200f, 100f, 1200f), Vector3.zero);
        // Marks home at ground level, directly under the gilli's start.
        SceneKit.Make("HomePoint", null, new Vector3(GilliStart.x, GroundTop, GilliStart.z));
        var gilli = BuildGilli();

        // Cameras: the pivot the hit pulls in and turns, holding the main rig with its MainCamera child; the camera that follows the gilli.
        var camEffect = SceneKit.Make("CamEffect", null, CamEffectPos);
        // The position is given relative to CamEffectPos: (-10.1, -9.6, 160) minus (-28.06, 25.87,
        // 114.03) gives about (17.96, -35.47, 45.97).
        var mainCam = SceneKit.Make("MainCam", camEffect.transform, new Vector3(-10.1f, -9.6f, 160f) - CamEffectPos);
        // The fourth argument is a tag; MainCamera is the tag Unity's Camera.main looks up.
        var mainCamera = SceneKit.Make("MainCamera", mainCam.transform, Vector3.zero, "MainCamera");
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<AudioListener>();
        // Starts 3 above the gilli's start and 8 behind it, on the side away from the field.
        var secondaryCam = SceneKit.Make("SecondaryCam", null, GilliStart + new Vector3(0f, 3f, 8f)).AddComponent<Camera>();

        // Fielders first, so that on the first strike's landing they stop before GameManager starts the danda camera.
        // Fielder1 stands where a weak straight strike comes down; the others wait deeper or run at once (tier 1).
        var fielders = new List<GameObject>
        {
            BuildFielder("Fielder1", null, new Vector3(0f, 0f, -79f), 2, Fielder.Directions.Straight, false, gilli),
            BuildFielder("Fielder2", null, new Vector3(-25f, 0f, -45f), 1, Fielder.Directions.Midoff, false, gilli),
            BuildFielder("Fielder3", null, new Vector3(30f, 0f, -170f), 2, Fielder.Directions.Midon, false, gilli),
            BuildFielder("Fielder4", null, new Vector3(-40f, 0f, -330f), 3, Fielder.Directions.Leg, false, gilli),
            BuildFielder("Fielder5", null, new Vector3(40f, 0f, -420f), 4, Fielder.Directions.Off, false, gilli),
        };
        // The extra fielder's parent is placed on the ground. The fielder itself sits at zero
        // under it, because BuildFielder uses the offset directly when a parent is given.
        var extraParent = SceneKit.Make("ExtraFielders", null, Ground(new Vector3(-20f, 0f, -250f)));
        fielders.Add(BuildFielder("ExtraFielder", extraParent.transform, Vector3.zero, 2, Fielder.Directions.Extra, true, gilli));

        // The batter, the circle around home and the danda lying in it.
        var player = SceneKit.Make("Player", null, Ground(new Vector3(1.2f, 0f, 1.5f)));
        player.AddComponent<Animator>();
        var batterDanda = SceneKit.Make("Danda", player.transform, new Vector3(0.4f, 1.2f, 0f));
        player.AddComponent<Player>().Danda = batterDanda;
        // The box is 3.5 tall and centred 1.75 up, so it rests on the ground.
        SceneKitPlay.Box(player, new Vector3(0.8f, 3.5f, 0.8f), new Vector3(0f, 1.75f, 0f));
        player.AddComponent<PlayerDetecttion>();
        var circle = SceneKit.Make("PlayerCircle", null, Ground(Vector3.zero));
        SceneKitPlay.Box(circle, new Vector3(8f, 1f, 8f), new Vector3(0f, 0.5f, 0f), true);
        circle.AddComponent<PlayerCircle>();
        var circleParticles = SceneKit.Make("Circle", circle.transform).AddComponent<ParticleSystem>();
        // CircleDanda starts inactive. WicketDanda is visible and lies 0.5 along x; GameManager
        // receives it as Danda.
        var circleDanda = SceneKit.Make("CircleDanda", circle.transform, new Vector3(0f, 0.1f, 0f), null, false);
        var wicketDanda = SceneKit.Make("WicketDanda", circle.transform, new Vector3(0.5f, 0.1f, 0f));
        SceneKit.Make("AnimatedCircle", circle.transform).AddComponent<AnimatedCircle>();
        // The character models are placed under an inactive parent.
        var models = SceneKit.Make("CharacterModels", null, Vector3.zero, null, false);
        var characters = SceneKitPlay.Characters(models.transform, Ground(new Vector3(1.2f, 0f, 1.5f)));

        // The danda camera: flies the danda to the gilli on the first strike.
        var dandaContainer = SceneKit.Make("DandaContainer", null, Ground(new Vector3(0f, 0.4f, -2f)), null, false);
        SceneKitPlay.Box(dandaContainer, new Vector3(1.5f, 1.5f, 1.5f), Vector3.zero, true);
        SceneKit.AddAudio(dandaContainer, "effects");
        var dandaAnimation = dandaContainer.AddComponent<DandaAnimation>();
        dandaAnimation.Danda = SceneKit.Make("Danda", dandaContainer.transform);
        var trail = dandaAnimation.Danda.AddComponent<DandaTrailColor>();
        // Four trail colours: white, red, a gold and a blue.
        trail.DandaTrailColors = new[] { Color.white, Color.red, new Color(1f, 0.8f, 0f, 1f), new Color(0f, 0.5f, 1f, 1f) };
        dandaAnimation.Particle = SceneKit.Make("DandaParticle", dandaContainer.transform).transform;
        dandaAnimation.Gilli = gilli;
        dandaAnimation.MainCam = mainCam;
        dandaAnimation.ScoreUpSound = SceneKitPlay.Clip("ScoreUp");

        var canvas = SceneKit.MakeUI("Canvas");
        var skipAnim = SceneKit.MakeButton("btnSkipAnim", canvas.transform, "Skip", dandaAnimation.SkipAnimation, false);
        // Scaled to zero as well as created inactive.
        skipAnim.transform.localScale = Vector3.zero;
        dandaAnimation.buttonSkipAnim = skipAnim.gameObject;

        // The hit meter (a Slider from 0 to 100) and the power readout.
        var hitMeterSlider = SceneKit.MakeSlider("HitMeter", canvas.transform, 0f, 100f);
        var hitMeter = hitMeterSlider.gameObject.AddComponent<HitMeter>();
        hitMeter.GilliTransform = gilli.transform;
        // HitMeter's MainCamera is the CamEffect pivot, not the object that holds the Camera.
        hitMeter.MainCamera = camEffect;
        hitMeter.HitArea = SceneKit.MakeImage("HitArea", hitMeterSlider.transform).GetComponent<RectTransform>();
        hitMeter.Handle = SceneKit.MakeImage("Handle", hitMeterSlider.transform).GetComponent<RectTransform>();
        hitMeter.PowerBar = SceneKit.MakeImage("PowerBar", hitMeterSlider.transform);
        var powerMeter = SceneKit.MakeUI("PowerMeter", canvas.transform).AddComponent<PowerMeter>();
        powerMeter.Meter = SceneKit.MakeText("Meter", powerMeter.transform, "0%");
        powerMeter.slider = hitMeterSlider;

        var input = SceneKit.Make("InputController").AddComponent<InputController>();
        // The input controller's force constant, with its power text under a panel that starts
        // hidden.
        input.ConstFornce = 1f;
        input.powerTextParent = SceneKit.MakeUI("PowerText", canvas.transform, false);
        input.txt_power = SceneKit.MakeText("txt_power", input.powerTextParent.transform);

        // The HUD.
        var hud = SceneKit.MakeUI("Hud", canvas.transform);
        var hint = SceneKit.Make("HintSystem").AddComponent<HintSystem>();
        hint.HintText = SceneKit.MakeText("HintText", hud.transform);
        var distanceGroup = SceneKit.MakeUI("DistanceGameObject", canvas.transform, false);
        var imgDistance = SceneKit.MakeImage("Img_Distance", canvas.transform, false);
        SceneKit.Make("UIManager").AddComponent<UIManager>().Img_Distance = imgDistance.gameObject;
        var swipeInfo = SceneKit.MakeUI("SwipeInfo", canvas.transform);
        // Named Text, so Host.Show lists it as SwipeInfo/Text.
        SceneKit.MakeText("Text", swipeInfo.transform);
        var hand = SceneKit.MakeImage("hand", canvas.transform);
        var hitInfo = SceneKit.MakeUI("PanelHitInfoRange", canvas.transform);
        var completed = SceneKit.MakeUI("TutorialCompletedPanel", canvas.transform, false);
        var challenge = SceneKit.MakeUI("ChallengeCompleted", canvas.transform, false);
        var adPanel = SceneKit.MakeUI("ShowAdPanel", canvas.transform, false);
        SceneKit.MakeText("AdText", adPanel.transform, "Ad");

        // The match controller, its sounds and every field it reads.
        var managerObject = SceneKit.Make("GameManager");
        SceneKit.AddAudio(managerObject, "effects");
        // The effects AudioSource is added before GameManager, on the same object.
        var gm = managerObject.AddComponent<GameManager>();
        gm.BlinkSound = SceneKitPlay.Clip("Blink");
        gm.ScoreUpSound = SceneKitPlay.Clip("ScoreUp");
        // GameManager gets its own list, copied from the character models array.
        gm.Characters = new List<GameObject>(characters);
        gm.Danda = wicketDanda;
        gm.DandaContainer = dandaContainer;
        gm.Circle = circleParticles;
        gm.CircleDanda = circleDanda;
        gm.CommentText = SceneKit.MakeText("CommentText", canvas.transform, "", false);
        gm.DistanceGameObject = distanceGroup;
        gm.DistanceText = SceneKit.MakeText("DistanceText", distanceGroup.transform);
        gm.ScoreText = SceneKit.MakeText("ScoreText", canvas.transform, "0");
        gm.GolodenGilliText = SceneKit.MakeText("GolodenGilliText", canvas.transform);
        gm.GoldenGilisText = SceneKit.MakeText("GoldenGilisText", canvas.transform, "Coins");
        gm.ScoreUp = SceneKit.MakeImage("ScoreUp", canvas.transform);
        gm.gilli = gilli;
        gm.Gilli_Image = SceneKit.MakeImage("Gilli_Image", canvas.transform);
        gm.GoldenGilli = SceneKit.MakeImage("GoldenGilli", canvas.transform);
        gm.hand = hand.gameObject;
        gm.Hud = hud;
        gm.LateOrEarlyInfo = SceneKit.MakeText("LateOrEarlyInfo", canvas.transform, "", false);
        gm.MainCam = mainCamera;
        gm.SecondryCam = secondaryCam.gameObject;
        // The numbers GameManager reads: ScoretoCheck 100, 10 reward gillis, and 3 tries for both
        // the bonus round and the player.
        gm.ScoretoCheck = 100;
        gm.RewardGillis = 10;
        gm.BonusRoundTries = 3;
        gm.Playertries = 3;
        // One "try" text per try, matching Playertries = 3.
        gm.Tires1 = SceneKit.MakeText("Tires1", canvas.transform, "try").gameObject;
        gm.Tires2 = SceneKit.MakeText("Tires2", canvas.transform, "try").gameObject;
        gm.Tires3 = SceneKit.MakeText("Tires3", canvas.transform, "try").gameObject;
        gm.TutorialCompletedPanel = completed;
        gm.SwipeInfo = swipeInfo;
        gm.PanelHitInfoRange = hitInfo;
        gm.HitRangeText = SceneKit.MakeText("HitRangeText", hitInfo.transform,
            "Swipe up while the pointer is inside the range to hit the gilli");
        gm.HitRangebutton = SceneKit.MakeButton("btnOk", hitInfo.transform, "OK", gm.Btn_ClickOk);
        gm.Fielders = fielders;
        // Banners at scale 0 are invisible until scaled up.
        gm.Out = Banner("Out", canvas.transform, 0f);
        gm.BonusRound = Banner("BonusRound", canvas.transform, 0f);
        gm.Great = Banner("Great", canvas.transform, 0f);
        gm.Missed = Banner("Missed", canvas.transform, 0f);
        gm.Hurray = Banner("Hurray", canvas.transform, 0.8f);
        // Hurray and Century start at 0.8 scale, placed left and right of centre.
        gm.Hurray.transform.localPosition = new Vector3(948f, 200f, 0f);
        gm.Century = Banner("Century", canvas.transform, 0.8f);
        gm.Century.transform.localPosition = new Vector3(-867f, 100f, 0f);
        gm.CoinsTextChallengeCompleted = SceneKit.MakeText("CoinsTextChallengeCompleted", challenge.transform);
        gm.SuccessParticle = SceneKit.Make("SuccessParticle", player.transform).AddComponent<ParticleSystem>();
        gm.ShowAdPanel = adPanel;
        // The tutorial flag is captured at build time, so in the Tutorial scene Skip goes to
        // Tutroial_BtnClick and in every other scene to Btn_click.
        gm.btnSkip = SceneKit.MakeButton("btnSkip", canvas.transform, "Skip",
            () => { if (tutorial) gm.Tutroial_BtnClick("Skip"); else gm.Btn_click("Skip"); }).gameObject;
        SceneKit.MakeButton("btnHome", canvas.transform, "Home", () => gm.Btn_click("btnHome"));
        // The panel's Text is listed by Host.Show as TutorialCompletedPanel/Text.
        SceneKit.MakeText("Text", completed.transform, "Tutorial Completed");
        SceneKit.MakeButton("btnRetry", completed.transform, "Retry", () => gm.Tutroial_BtnClick("Retry"));
        SceneKit.MakeButton("btnExit", completed.transform, "Exit", () => gm.Tutroial_BtnClick("Exit"));
        SceneKit.MakeButton("btnStart", completed.transform, "Start", gm.StartGame);

        // The camera rig's controller and its two sliders.
        var cc = SceneKit.Make("CameraController").AddComponent<CameraController>();
        cc.Gilli = gilli;
        cc.MainCam = mainCam;
        cc.SecondaryCam = secondaryCam;
        cc.MainCamPos = MainCamPos;
        cc.CamEffect = camEffect;
        cc.HitingGilli = gilli;
        cc.PowerSlider = hitMeterSlider;
        cc.HitBar = hitMeterSlider.GetComponent<RectTransform>();
        // CamSlider and camSlider hold the same slider. Both sliders run from -240 to -120 and
        // start at -180, the midpoint.
        cc.CamSlider = cc.camSlider = SceneKit.MakeSlider("CamSlider", canvas.transform, -240f, -120f, -180f);
        cc.HitSlider = SceneKit.MakeSlider("HitSlider", canvas.transform, -240f, -120f, -180f);
        // The new value is not passed on; each change just calls the controller's rotation method.
        cc.CamSlider.onValueChanged.AddListener(v => cc.SetCameraRotation());
        cc.HitSlider.onValueChanged.AddListener(v => cc.SetCameraRotationHit());

        var sounds = SceneKit.Make("TempSoundManager");
        SceneKit.AddAudio(sounds, "effects");
        BuildSounds(sounds.AddComponent<TempSoundManager>());
        var listener = SceneKit.Make("SoundListnerManager").AddComponent<SoundListnerManager>();
        // The in-game toggle sprites are made in code without names.
        listener.SoundBtnEnabledImage = new Sprite();
        listener.SoundBtnDisabledImage = new Sprite();
        listener.MusicBtnEnabledImage = new Sprite();
        listener.MusicBtnDisabledImage = new Sprite();
        listener.btnSound = SceneKit.MakeButton("btnSound", canvas.transform, "Sound", listener.MuteSoundEffects).gameObject;
        listener.btnMusic = SceneKit.MakeButton("btnMusic", canvas.transform, "Music", listener.MuteSoundEMusic).gameObject;
        var music = SceneKit.Make("Music");
        SceneKit.AddAudio(music, "music");

        // Scenery, targets and golden gillis.
        BuildTargets(sceneName);
        // A 20-unit cube centred 10 up, so it rests on the ground. Its CamraDodgingScript is given
        // the secondary camera.
        var house = SceneKit.Make("House", null, Ground(new Vector3(-45f, 0f, -110f)));
        SceneKitPlay.Box(house, new Vector3(20f, 20f, 20f), new Vector3(0f, 10f, 0f), true);
        house.AddComponent<CamraDodgingScript>().SecendaryCamera = secondaryCam;
        // Sits 0.05 above the ground, 30 toward the field from home.
        var marker = SceneKit.Make("Marker", null, Ground(new Vector3(0f, 0.05f, -30f)));
        marker.AddComponent<MeshRenderer>();
        marker.AddComponent<Blibk>();
        marker.AddComponent<MarkerAnimation>();
        var birds = SceneKit.Make("SfxPlayer", null, Ground(new Vector3(-60f, 10f, 0f)));
        SceneKit.AddAudio(birds, "effects").clip = SceneKitPlay.Clip("Birds");
        birds.AddComponent<SfxPlayer>();
        var constants = SceneKit.Make("Gameconstants");
        constants.AddComponent<Gameconstants>();
        constants.AddComponent<MouseLock>();
        // Extras are built only outside the tutorial, and the bowler only when SingleWicket is
        // also set.
        if (!tutorial)
        {
            BuildGroundExtras(sceneName);
        }
        if (singleWicket && !tutorial)
        {
            BuildBowler(gilli, hitMeterSlider.gameObject);
        }
    }

    /// <summary>A point on the ground, given as an offset from home.</summary>
    static Vector3 Ground(Vector3 offset)
    {
        // For example, offset (0, 0, -297) gives (-14.87, -11.6, -157).
        return new Vector3(GilliStart.x, GroundTop, GilliStart.z) + offset;
    }

    /// <summary>The gilli: tagged gilli, its body on the root, its solid collider on the child gilliCollider.</summary>
    static GameObject BuildGilli()
    {
        // The gilli is tagged gilli. Body with false gives it a non-kinematic body; fielders pass
        // true.
        var gilli = SceneKit.Make("gilli", null, GilliStart, "gilli");
        SceneKitPlay.Body(gilli, false);
        gilli.AddComponent<TrailRenderer>();
        var collider = SceneKit.Make("gilliCollider", gilli.transform, Vector3.zero, "gilli");
        // The collider is 0.8 long along z and 0.2 across.
        SceneKitPlay.Box(collider, new Vector3(0.2f, 0.2f, 0.8f), Vector3.zero);
        var particles = SceneKit.Make("GilliHitParticles", gilli.transform, Vector3.zero, null, false);
        particles.AddComponent<ParticleSystem>();
        var script = gilli.AddComponent<Gilli>();
        script.ConstantForce = 11f;
        script.GilliArray = SceneKitPlay.Sticks(gilli.transform);
        // One trail colour per stick from Sticks, all white.
        script.trialColors = new Color[script.GilliArray.Length];
        for (int i = 0; i < script.trialColors.Length; i++)
        {
            script.trialColors[i] = Color.white;
        }
        script.GilliHitParticles = particles;
        return gilli;
    }

    /// <summary>
    /// A fielder on the ground at offset from home: kinematic body, Animator, a stick in the hand, and the
    /// children footCollider (picks a grounded gilli up), bodyCollider (catches) and Dive (dives for it).
    /// </summary>
    static GameObject BuildFielder(string name, Transform parent, Vector3 offset, int tier,
        Fielder.Directions direction, bool extra, GameObject gilli)
    {
        // A fielder with no parent is placed at Ground(offset). With a parent, the offset is used
        // as given.
        var go = parent == null ? SceneKit.Make(name, null, Ground(offset)) : SceneKit.Make(name, parent, offset);
        go.AddComponent<Animator>();
        SceneKitPlay.Body(go, true);
        var hand = SceneKit.Make("FielderGilli", go.transform, new Vector3(0.5f, 1.5f, 0.5f));
        var fielder = go.AddComponent<Fielder>();
        // Every fielder gets speed 17. Tier, direction and the extra flag come from the caller.
        fielder.Speed = 17f;
        fielder.FielderTeir = tier;
        fielder.Direction = direction;
        fielder.IsExtraFielder = extra;
        fielder._gili = gilli.transform;
        fielder.FielderGilli = hand;
        fielder.GilliArray = SceneKitPlay.Sticks(hand.transform);
        var foot = SceneKit.Make("footCollider", go.transform);
        // The foot box is 1 tall, centred 0.5 up, so it spans 0 to 1 above the ground. The body
        // box spans 0.5 to 2.5 and the dive box 0 to 3.
        SceneKitPlay.Box(foot, new Vector3(1.5f, 1f, 1.5f), new Vector3(0f, 0.5f, 0f), true);
        foot.AddComponent<OnGroundGilliDetection>().fielder = fielder;
        var body = SceneKit.Make("bodyCollider", go.transform);
        SceneKitPlay.Box(body, new Vector3(1.2f, 2f, 1.2f), new Vector3(0f, 1.5f, 0f), true);
        body.AddComponent<CatchMachenics>().fielder = fielder;
        var dive = SceneKit.Make("Dive", go.transform);
        SceneKitPlay.Box(dive, new Vector3(4f, 3f, 4f), new Vector3(0f, 1.5f, 0f), true);
        dive.AddComponent<Dive>();
        return go;
    }

    /// <summary>
    /// Targets that pay when struck (a straight 75% strike reaches the first; the others need 100% and an
    /// angled swipe), golden gillis in the air, and the Arrow marking the first target.
    /// </summary>
    static void BuildTargets(string sceneName)
    {
        // Village and Stadium get their own names. Every other scene name, Street and Tutorial
        // included, gets the third set.
        string[] names = sceneName == "Village" ? new[] { "Truck", "Cart", "WeavingCot" }
            : sceneName == "Stadium" ? new[] { "Target1", "Target2", "Target3" }
            : new[] { "Fountain", "QingqiRickshaw", "FruitCart" };
        // offsets[i] goes with names[i]: the first target lies straight ahead at -297, and the
        // other two 97.5 to each side at -432.
        Vector3[] offsets = { new Vector3(0f, 0f, -297f), new Vector3(-97.5f, 0f, -432f), new Vector3(97.5f, 0f, -432f) };
        for (int i = 0; i < names.Length; i++)
        {
            var target = SceneKit.Make(names[i], null, Ground(offsets[i]));
            // Each box is 14 tall, centred 7 up, so it rests on the ground. Each pays 10 golden
            // gillis.
            SceneKitPlay.Box(target, new Vector3(16f, 14f, 12f), new Vector3(0f, 7f, 0f));
            target.AddComponent<DetectTargets>().GoldenGillis = 10;
        }
        // Two golden gillis hang in the air, 22 and 45.3 up, worth 5 each.
        Vector3[] golden = { new Vector3(-16.2f, 22f, -32.5f), new Vector3(28.6f, 45.3f, -80f) };
        for (int i = 0; i < golden.Length; i++)
        {
            var coin = SceneKit.Make("GoldenGilli" + (i + 1), null, Ground(golden[i]));
            SceneKitPlay.Box(coin, new Vector3(3f, 3f, 3f), Vector3.zero, true);
            coin.AddComponent<DetectGilli>().GoldenGilis = 5;
        }
        // The arrow hangs 24 above the first target. Its stops are GroundTop + 20 = 8.4 and
        // GroundTop + 22 = 10.4, and HitChallangePos lies 24 above the second target.
        var arrow = SceneKit.Make("Arrow", null, Ground(offsets[0] + new Vector3(0f, 24f, 0f)));
        var script = arrow.AddComponent<Arrow>();
        script.Gillis = new List<GameObject>(SceneKitPlay.Sticks(arrow.transform));
        script.time = 2f;
        script.Isactive = true;
        script.firstStop = GroundTop + 20f;
        script.SecondStop = GroundTop + 22f;
        script.HitChallangePos = Ground(offsets[1] + new Vector3(0f, 24f, 0f));
    }

    /// <summary>Village: crow, dog, buffalo. Stadium: score board and boundary. Street: fire.</summary>
    static void BuildGroundExtras(string sceneName)
    {
        // DogPoint1 is at the dog's own starting spot, and DogPoint2 is 150 further toward the
        // field.
        if (sceneName == "Village")
        {
            var crow = SceneKit.Make("AntennaCrow", null, Ground(new Vector3(25f, 12f, -60f)));
            crow.AddComponent<Animator>();
            crow.AddComponent<AntennaCrow>().Point2 = Ground(new Vector3(90f, 12f, -160f));
            var dog = SceneKit.Make("Dog", null, Ground(new Vector3(-70f, 0f, -20f)));
            dog.AddComponent<Animator>();
            SceneKitPlay.Body(dog, true);
            var script = dog.AddComponent<Dog>();
            script.point1 = SceneKit.Make("DogPoint1", null, Ground(new Vector3(-70f, 0f, -20f))).transform;
            script.Point2 = SceneKit.Make("DogPoint2", null, Ground(new Vector3(-70f, 0f, -170f))).transform;
            var buffalo = SceneKit.Make("Buffalo", null, Ground(new Vector3(-90f, 0f, -60f)));
            buffalo.AddComponent<Animator>();
            buffalo.AddComponent<Buffalo>();
        }
        else if (sceneName == "Stadium")
        {
            // The score board stands 30 up at -520, behind the boundary at -480, which lies beyond
            // the far targets at -432. The 1000-by-300 boundary wall is centred 150 up, so it
            // rests on the ground.
            var board = SceneKit.Make("ScoreBoard", null, Ground(new Vector3(0f, 30f, -520f)));
            var scoreBord = board.AddComponent<ScoreBord>();
            scoreBord.bordScore = MeshText("bordScore", board.transform);
            scoreBord.bordTries = MeshText("bordTries", board.transform);
            scoreBord.bordGoldenGilli = MeshText("bordGoldenGilli", board.transform);
            // SetStadiumScoreBoard shares the board's tries text.
            board.AddComponent<SetStadiumScoreBoard>().TriesScoreboard = scoreBord.bordTries;
            var boundary = SceneKit.Make("StadiumBoundary", null, Ground(new Vector3(0f, 0f, -480f)));
            SceneKitPlay.Box(boundary, new Vector3(1000f, 300f, 2f), new Vector3(0f, 150f, 0f));
            boundary.AddComponent<StadiumBoundary>();
        }
        else
        {
            // Reached by Street, because the caller never passes Tutorial here.
            SceneKit.Make("Fire", null, Ground(new Vector3(-50f, 0f, -250f))).AddComponent<FireAnimation>();
        }
    }

    /// <summary>SingleWicket: the bowler stands at the bowler's start point and bowls the gilli back to the batter.</summary>
    static void BuildBowler(GameObject gilli, GameObject hitMeter)
    {
        // The bowler stands on the ground at z 99.4, which is 40.6 toward the field from home at z
        // 140.
        var go = SceneKit.Make("Bowler", null, new Vector3(-14.87f, GroundTop, 99.4f));
        go.AddComponent<Animator>();
        var bowler = go.AddComponent<Bowler>();
        bowler.Gilli = gilli.transform;
        bowler.BowlerHand = SceneKit.Make("BowlerHand", go.transform, new Vector3(0.3f, 1.6f, 0.3f));
        // The bowl ends 0.7 above the ground (-10.9 against -11.6) and 1 unit in front of the
        // gilli's start.
        bowler._endPos = new Vector3(GilliStart.x, -10.9f, GilliStart.z - 1f);
        bowler.hitMeter = hitMeter;
    }

    /// <summary>
    /// Each sound clip is loaded by name through SceneKitPlay.Clip.
    /// </summary>
    static void BuildSounds(TempSoundManager sounds)
    {
        sounds.Brrr = SceneKitPlay.Clip("Brrr");
        sounds.HitSound = SceneKitPlay.Clip("Hit");
        sounds.KidsCheeringSuccess = SceneKitPlay.Clip("KidsCheeringSuccess");
        sounds.AudienceCheeringSuccess = SceneKitPlay.Clip("AudienceCheeringSuccess");
        sounds.KidsCheeringMiss = SceneKitPlay.Clip("KidsCheeringMiss");
        sounds.AudienceCheeringMiss = SceneKitPlay.Clip("AudienceCheeringMiss");
        sounds.RunFoot = SceneKitPlay.Clip("RunFoot");
        sounds.DandaHitMotion = SceneKitPlay.Clip("DandaHitMotion");
        sounds.BtnClickSound = SceneKitPlay.Clip("BtnClick");
        sounds.GilliOnGroundSound = SceneKitPlay.Clip("GilliOnGround");
        sounds.StadiumClapSound = SceneKitPlay.Clip("StadiumClap");
        sounds.AppcirateSound = SceneKitPlay.Clip("Appreciate");
        sounds.SlowMotionSound = SceneKitPlay.Clip("SlowMotion");
        sounds.FittyMun = SceneKitPlay.Clip("FittyMun");
        sounds.OhhSound = SceneKitPlay.Clip("Ohh");
        sounds.PaiRehGaya = SceneKitPlay.Clip("PaiRehGaya");
        sounds.OnGilliHitTargetSound = SceneKitPlay.Clip("TargetHit");
        sounds.OnBonusStart = SceneKitPlay.Clip("BonusStart");
    }

    /// <summary>A banner that the scripts pop in by scaling it (an Image, so show lists it only through its state).</summary>
    static GameObject Banner(string name, Transform parent, float scale)
    {
        var banner = SceneKit.MakeImage(name, parent).gameObject;
        banner.transform.localScale = new Vector3(scale, scale, scale);
        return banner;
    }

    static GameObject MeshText(string name, Transform parent)
    {
        // Uses a TextMesh, not a UI Text, so Host.Show lists it in its TextMesh pass.
        var go = SceneKit.Make(name, parent);
        go.AddComponent<TextMesh>();
        return go;
    }
}

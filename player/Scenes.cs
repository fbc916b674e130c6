// Stands for the engine's scene files: builds in code what the game's five scenes and their prefabs
// hold (../shared/JOBS.md), only the objects, fields and buttons that the scripts look up or bind.
// Art and sound are blank placeholders named after their field; texts are short samples.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        // The order here is the build index that SceneManager.LoadScene(int) uses, and
        // LoadScene(string) finds the index by these names: Splash 0, Menu 1, Intro 2, Main2 3,
        // RussiaEscape 4.
        Engine.Scenes.Add(("Splash", Splash));
        Engine.Scenes.Add(("Menu", MenuScene));
        Engine.Scenes.Add(("Intro", IntroScene));
        Engine.Scenes.Add(("Main2", Main2));
        Engine.Scenes.Add(("RussiaEscape", Escape));
    }

    static GameObject Go(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        // The tag is set before activation and parenting, and an object without a parent stays a
        // root, which is where Player.Show starts its walks.
        var g = new GameObject(name) { tag = tag };
        g.SetActive(active);
        if (parent != null) g.transform.SetParent(parent.transform);
        return g;
    }

    static Button Btn(string name, GameObject parent, Component target, string method, params object[] args)
    {
        var b = Go(name, parent).AddComponent<Button>();
        // The listener is bound to a method name on the target, with the fixed arguments given
        // here; a null target leaves the button without a listener, as with the speech word
        // template.
        if (target != null) b.onClick.AddListener(target, method, args);
        return b;
    }

    static Text Txt(string name, GameObject parent, string text)
    {
        var t = Go(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Image Img(string name, GameObject parent, string sprite)
    {
        var i = Go(name, parent).AddComponent<Image>();
        // The sprite carries only a name and no texture, so Show prints no clear count for it.
        i.sprite = new Sprite { name = sprite };
        return i;
    }

    static AudioClip Clip(string name) => new AudioClip(name);

    static GameObject Cam(string music = null)
    {
        // The MainCamera tag is what Camera.main searches for among active objects.
        var g = Go("Main Camera", tag: "MainCamera");
        g.AddComponent<Camera>();
        if (music != null)
        {
            var a = g.AddComponent<AudioSource>();
            a.clip = Clip(music);
            // With playOnAwake the music starts when the AudioSource's Awake runs, which prints
            // the clip's name.
            a.playOnAwake = true;
        }
        return g;
    }

    static GameObject Prefab(GameObject g)
    {
        // The same object comes back, so a builder can register and return it in one expression.
        Engine.Prefab(g);
        return g;
    }

    static void Texts(AdvisorTexts t, string who)
    {
        // Each list gets two lines that start with the speaker's name, so the output shows who is
        // speaking.
        t.NewsToReport.AddRange(new[] { who + ": the polls are in.", who + ": the press is waiting." });
        t.PraiseResponses.AddRange(new[] { who + ": thank you, sir!", who + ": you are too kind." });
        t.FiredResponses.AddRange(new[] { who + ": but sir!", who + ": I quit anyway." });
    }

    static void Splash()
    {
        Cam();
        // The splash clip is two seconds long, has no events and does not play automatically.
        Go("IAGG").AddComponent<Animation>().clip = new AnimationClip { name = "IAGG", length = 2 };
        var s = Go("Splash").AddComponent<SPLASHSCREEN>();
        s.waitTime = 2;
        // Level 1 is the Menu scene in the order registered above.
        s.levelToLoad = 1;
    }

    static void MenuScene()
    {
        Cam("Theme");
        // AdsController's Awake keeps the first copy across loads, so returning to the Menu adds a
        // copy that destroys itself; the unit ids are plain names that the ads stub prints.
        var ads = Go("Ads").AddComponent<AdsController>();
        ads.MenuTopBannerId = "menu-top";
        ads.MenuBottomBannerId = "menu-bottom";
        ads.ComputerTopBannerId = "computer-top";
        ads.ComputerBottomBannerId = "computer-bottom";
        ads.InterstitialId = "interstitial";
        var g = Go("Menu");
        var m = g.AddComponent<Menu>();
        g.AddComponent<Share>();
        m.New = Btn("New", g, m, "NewGame");
        m.Continue = Btn("Continue", g, m, "OnContinue");
        // Continue starts out not interactable and Intro starts out hidden in this scene.
        m.Continue.interactable = false;
        m.Intro = Btn("Intro", g, m, "OnIntro").gameObject;
        m.Intro.SetActive(false);
        Btn("Share", g, m, "OnShare");
    }

    static void IntroScene()
    {
        var cam = Cam("Theme");
        var g = Go("Intro");
        var i = g.AddComponent<IntroAnimationController>();
        // The intro plays its music through the camera's AudioSource, the one Cam made with the
        // Theme clip.
        i.AS = cam.GetComponent<AudioSource>();
        i.SovietTheme = Clip("SovietTheme");
        i.ImReallyRich = Clip("ImReallyRich");
        var a = g.AddComponent<Animation>();
        // Playing automatically makes the Animation start in its Start; at 5 seconds into the
        // 6-second clip, SwitchTheme is sent to every MonoBehaviour on the Intro object.
        a.playAutomatically = true;
        a.clip = new AnimationClip { name = "Intro", length = 6 };
        a.clip.events.Add((5, "SwitchTheme"));
        i.RF = Go("RF", active: false);
        i.Putin = Go("Putin", active: false);
        // The Play button has no parent, so it is a root of its own and starts hidden.
        i.PlayButton = Btn("Play", null, i, "OnPlay").gameObject;
        i.PlayButton.SetActive(false);
    }

    static void Escape()
    {
        Cam();
        var g = Go("Escape");
        var r = g.AddComponent<RussiaEscape>();
        r.Map = Btn("Map", g, r, "EndTrip").gameObject;
        r.PutinTrump = Go("PutinTrump", g, false);
        r.FinalScore = Txt("FinalScore", g, "");
        Btn("Menu", g, r, "GoToMenu");
    }

    static void Main2()
    {
        var cam = Cam("Theme");
        // Manager, aspect and SetPixels all sit on the camera, next to the Theme music.
        var time = cam.AddComponent<Manager>();
        cam.AddComponent<aspect>();
        cam.AddComponent<SetPixels>();
        var canvas = Go("Canvas", tag: "Canvas");
        // The Office is tagged Active; the TakeAction prefab below carries the same tag.
        var office = Go("Office", canvas, tag: "Active");
        time.Timer = Txt("Clock", office, "");

        var oo = Go("OvalOffice", office);
        var o = oo.AddComponent<OvalOfficeController>();
        o.AS = oo.AddComponent<AudioSource>();
        oo.AddComponent<Share>();
        o.TimeManager = time;
        o.FakeNews = Clip("FakeNews");
        o.Steam = Clip("Steam");
        o.ServantBell = Clip("ServantBell");
        // There are seven quote clips, named Trumpism 0 to Trumpism 6.
        for (int i = 0; i < 7; i++) o.Trumpisms.Add(Clip("Trumpism " + i));
        o.HealthBar = Img("HealthBar", office, "HealthBar");
        // The health bar starts empty.
        o.HealthBar.fillAmount = 0;
        o.TVimage = Img("TV", office, "TV");
        o.TVimage.gameObject.SetActive(false);
        o.TVText = Txt("TVText", o.TVimage.gameObject, "");
        // TV sprites and channel strings are paired by index, three of each, under a TV that
        // starts hidden.
        for (int i = 0; i < 3; i++)
        {
            o.TVSprites.Add(new Sprite { name = "TVSprite " + i });
            o.TVStrings.Add("Channel " + i);
        }
        o.AngerClouds = Go("AngerClouds", office).AddComponent<ParticleSystem>();
        // The anger particles are playing from the start, so Show lists them as "particles".
        o.AngerClouds.Play();
        o.Advisors = Go("Advisors", office);
        string[] advisors = { "Chief of Staff", "Press Secretary", "Strategist" };
        for (int i = 0; i < 3; i++)
        {
            var a = Img(advisors[i], o.Advisors, "Advisor " + i).gameObject;
            Texts(a.AddComponent<AdvisorTexts>(), advisors[i]);
            // Each advisor's button passes its index, 0 to 2, to OnAdvisorClick, and the
            // AdvisorTexts sit on the same object as the button.
            a.AddComponent<Button>().onClick.AddListener(o, "OnAdvisorClick", i);
        }
        // Each pair names an Office button and the OvalOfficeController method that it calls.
        foreach (var (name, method) in new[] { ("Trump", "PlayTrumpQuote"), ("Newspaper", "OnNewspaper"), ("Exit", "OnExitSign"),
            ("Computer", "BootComputer"), ("Cellphone", "OnCellphone"), ("Phone", "OnPhone"), ("Stereo", "OnStereo"),
            ("Television", "CycleTelevision"), ("Bell", "OnBell"), ("Russia", "OnRussiaButton"), ("Share", "OnShare") })
            Btn(name, office, o, method);

        // The advisor dialog lives under the Canvas but starts inactive, so Show and Press skip it
        // until it is turned on.
        var talk = Go("AdvisorTalk", canvas, false);
        o.AdvisorTalk = talk;
        var t = talk.AddComponent<AdvisorTalk>();
        t.AdvisorIcon = Img("Icon", talk, "Icon");
        t.AdvisorName = Txt("Name", talk, "");
        t.AdvisorText = Txt("Text", talk, "");
        t.YoureFired = Clip("YoureFired");
        t.Fantastic = Clip("Fantastic");
        Btn("Praise", talk, t, "OnPraise");
        Btn("Fire", talk, t, "OnFired");
        Btn("Ok", talk, t, "OnOkThanks");

        var n = Go("Notification");
        var f = n.AddComponent<FadeAway>();
        f.Background = n.AddComponent<Image>();
        f.NotifyText = Txt("Text", n, "");
        // The notification is built as a root object, registered as a prefab and kept in
        // o.Notification.
        o.Notification = Prefab(n);

        // One CNN prefab is shared by the computer and the cellphone.
        var cnn = CNN();
        o.Computer = Prefab(Computer("Computer", cnn, true));
        // The cellphone gets its health tracker and two bars before it is registered, which is why
        // Engine.Prefab is called only after them, while the computer needs nothing more and is
        // registered at once.
        o.Cellphone = Computer("Cellphone", cnn, false);
        var health = o.Cellphone.AddComponent<HealthTracker>();
        health.StressBar = Img("Stress", o.Cellphone, "StressBar");
        health.HealthBar = Img("Health", o.Cellphone, "HealthBar");
        Engine.Prefab(o.Cellphone);

        var ta = Go("TakeAction", tag: "Active");
        var h = ta.AddComponent<Handle>();
        // GameObjects index 0 is the Senate and index 1 is the Conference, matching the arguments
        // that the Senate and Speech buttons pass to CreateObject.
        h.GameObjects.Add(Senate());
        h.GameObjects.Add(Conference());
        Btn("Gym", ta, o, "OnGym");
        Btn("Senate", ta, h, "CreateObject", 0);
        Btn("Speech", ta, h, "CreateObject", 1);
        o.TakeAction = Prefab(ta);

        var w = Go("Weekend");
        var wt = w.AddComponent<AdvisorTalk>();
        // Each weekend button gets two listeners: its choice first, then destroy, added second.
        foreach (var (name, method) in new[] { ("Mar-a-Lago", "MarALago"), ("Relax", "RelaxAtWhiteHouse"), ("Work", "WorkThroughWeekend") })
            Btn(name, w, wt, method).onClick.AddListener(wt, "destroy");
        o.Weekend = Prefab(w);

        var s = Go("Servant");
        var st = s.AddComponent<AdvisorTalk>();
        var sh = s.AddComponent<Handle>();
        Btn("Eat", s, st, "EatFood");
        // Thanks is bound twice: it calls ToggleIsClicable on the Handle, then destroy on the
        // AdvisorTalk.
        Btn("Thanks", s, sh, "ToggleIsClicable").onClick.AddListener(st, "destroy");
        o.Servant = Prefab(s);

        var gym = Gym("Gym");
        // The two gym buttons call the same method, told apart by the strings "arms" and "legs".
        Btn("Arms", gym.gameObject, gym, "onWorkout", "arms");
        Btn("Legs", gym.gameObject, gym, "onWorkout", "legs");
        o.Gym = Prefab(gym.gameObject);

        // Phone() registers its own prefab, so no Prefab call is needed here.
        o.Phone = Phone();

        var so = Go("Stereo");
        var stereo = so.AddComponent<Stereo>();
        for (int i = 0; i < 2; i++)
        {
            stereo.Music.Add(Clip("Music " + i));
            // Track i passes i to OnPlay, the same index as Music[i].
            Btn("Track " + i, so, stereo, "OnPlay", i);
        }
        o.Stereo = Prefab(so);
    }

    static GameObject CNN()
    {
        var g = Go("CNN");
        var c = g.AddComponent<CNN>();
        c.TrumpTweetText = Txt("Tweet", g, "");
        c.TimeStamp = Txt("Time", g, "");
        // The CNN close button starts hidden.
        c.CloseButton = Btn("Close", g, c, "OnShutdown").gameObject;
        c.CloseButton.SetActive(false);
        return Prefab(g);
    }

    // The computer, or with full off the cellphone's smaller set; the caller makes it a prefab.
    static GameObject Computer(string name, GameObject cnn, bool full)
    {
        var g = Go(name);
        var c = g.AddComponent<ComputerController>();
        g.AddComponent<AudioSource>().clip = Clip(name);
        c.CNN = cnn;
        c.ApprovalText = Txt("Approval", g, "");
        c.Twitter = Go("Twitter", g, false);
        c.TwitterText = Go("Tweet text", c.Twitter).AddComponent<InputField>();
        Btn("Tweet", c.Twitter, c, "OnTweet");
        // Only the full computer gets the nuke and email panels; the cellphone keeps Approval,
        // Twitter and Shut down.
        if (full)
        {
            c.NuclearSiren = Clip("NuclearSiren");
            c.Nuke = Go("Nuke", g, false);
            c.LaunchCode = Txt("Launch code", c.Nuke, "");
            // The digits are passed to AddToNukeCode as strings, not numbers.
            foreach (var d in new[] { "1", "2", "3" }) Btn(d, c.Nuke, c, "AddToNukeCode", d);
            Btn("Enter", c.Nuke, c, "OnNukeEnter");
            Btn("Clear", c.Nuke, c, "OnNukeClear");
            c.Emails = Go("Emails", g, false);
            var texture = new Texture2D(250, 200) { name = "Inbox" };
            // The 250 by 200 inbox texture is opaque white, so at the start Show reports no clear
            // pixels for it.
            texture.SetPixels(0, 0, 250, 200, Enumerable.Repeat(new Color(1, 1, 1), 250 * 200).ToArray());
            var inbox = Img("Inbox", c.Emails, "");
            // Sprite.Create gives the image a real texture, so pixel counts in Show read from it.
            inbox.sprite = Sprite.Create(texture, new Rect(0, 0, 250, 200), new Vector2(0.5f, 0.5f), 100);
            var box = inbox.gameObject.AddComponent<BoxCollider>();
            // With the camera's 1/100 scale and the camera at the origin, a box centred at 4.5,
            // 3.5 with size 9 by 7 spans screen pixels 0 to 900 across and 0 to 700 up, so "click
            // 450 350" hits it at depth -0.5.
            box.center = new Vector3(4.5f, 3.5f, 0);
            box.size = new Vector3(9, 7, 1);
            Btn("Open Nuke", g, c, "OnNuke");
            Btn("Open Emails", g, c, "OnEmails");
        }
        Btn("Open Twitter", g, c, "OnTwitter");
        Btn("Shut down", g, c, "OnShutdown");
        return g;
    }

    static Gym Gym(string name)
    {
        var g = Go(name);
        var gym = g.AddComponent<Gym>();
        gym.RyanText = Txt("Ryan", g, "");
        gym.EnergyImage = Img("Energy", g, "Energy");
        Btn("Return", g, gym, "OnReturn");
        return gym;
    }

    static GameObject Senate()
    {
        // The Senate reuses the Gym builder, so it holds a Gym component with the Ryan text, the
        // energy image and Return, and also a Senate component.
        var gym = Gym("Senate");
        var g = gym.gameObject;
        g.AddComponent<Senate>();
        gym.Floor = Go("Floor", g);
        gym.Outside = Go("Outside", g, false);
        // Legislate is called on the Gym component with the fixed text "Pass the bill!".
        Btn("Legislate", g, gym, "Legislate", "Pass the bill!");
        return Prefab(g);
    }

    static GameObject Conference()
    {
        var g = Go("Conference");
        var c = g.AddComponent<conference>();
        // Each term ends in a space, so joining the terms in order reads as a sentence.
        c.Terms.AddRange(new[] { "We ", "will ", "make ", "it ", "great ", "again, ", "believe ", "me. " });
        c.TotalSpeechText = Txt("Speech", g, "");
        c.room = Go("Room", g);
        // There are two flashes, each a Light with a Flash script, under the room.
        for (int i = 1; i <= 2; i++)
        {
            var flash = Go("Flash " + i, c.room);
            flash.AddComponent<Light>();
            flash.AddComponent<Flash>();
        }
        c.Archives = Go("Archives", g, false);
        c.DocumentText = Txt("Document", c.Archives, "");
        c.EndSpeech = Btn("End speech", g, c, "FinishSpeech").gameObject;
        // The End speech label is a Text child of the button, kept so the conference can change
        // its words.
        c.FinishSpeechButtonText = Txt("Text", c.EndSpeech, "End speech");
        c.EndSpeech.SetActive(false);
        // The word button is a template with no listener, tagged SpeechElement, pointing back to
        // its conference through SpeechSpawn and moved by its Rigidbody's velocity each Update.
        c.TextButton = Btn("Word", g, null, null);
        c.TextButton.tag = "SpeechElement";
        Txt("Text", c.TextButton.gameObject, "");
        c.TextButton.gameObject.AddComponent<SpeechSpawn>().Conf = c;
        c.TextButton.gameObject.AddComponent<Rigidbody>();
        c.TextButton.gameObject.SetActive(false);
        return Prefab(g);
    }

    static GameObject Phone()
    {
        var g = Go("Phone");
        var p = g.AddComponent<Phone>();
        p.Main = Go("Main", g);
        p.Call = Go("Call", g, false);
        p.PersonCalled = Img("Called", p.Call, "");
        p.TrumpText = Txt("Trump", p.Call, "");
        p.PersonResponse = Txt("Response", p.Call, "");
        // There are two contacts, each its own prefab; Call i passes i, which is the index into
        // Contacts.
        for (int i = 0; i < 2; i++)
        {
            Btn("Call " + i, p.Main, p, "OnCall", i);
            var contact = Go("Contact " + i);
            Texts(contact.AddComponent<AdvisorTexts>(), "Contact " + i);
            Txt("Name", contact, "Contact " + i);
            Img("Photo", contact, "Photo " + i);
            p.Contacts.Add(Prefab(contact));
        }
        Btn("Hang up", g, p, "OnReturn");
        return Prefab(g);
    }
}

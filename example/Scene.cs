/*
 * Builds a fresh scene in the stub engine. The lobby starts shown. The play scene, holding both
 * fighters, the control panel and the guide, starts hidden, and the end and quit panels are hidden
 * top-level objects. Each object joins the engine's list as it is made, so frames wake and update
 * behaviours in this order. Fields are wired by hand, and the scene keeps the objects and labels
 * that Program.Play reports and the tests check.
 */
using UnityEngine;

/// <summary>
/// Builds the scene as the Unity scene does: objects, the scripts from src/ and their fields.
/// </summary>
public class Scene
{
    public Scene()
    {
        // Clears the objects of any earlier scene, since each test builds its own.
        Engine.NewScene();
        lobby = new GameObject("lobby");
        // Hidden, so no behaviour under it wakes or updates until it is set active.
        play = new GameObject("play scene", null, false);
        LobbyPanel lobbyPanel = lobby.AddComponent<LobbyPanel>();
        lobbyPanel.leftListener = Button("left", lobby, -500);
        lobbyPanel.rightListener = Button("right", lobby, 500);
        lobbyPanel.leftTransform = lobbyPanel.leftListener.transform;
        lobbyPanel.rightTransform = lobbyPanel.rightListener.transform;
        lobbyPanel.threeDScene = play;

        GameObject samuraiObject = new GameObject("samurai", play);
        RoleControl roleControl = samuraiObject.AddComponent<RoleControl>();
        roleControl.role1Animator = samurai = samuraiObject.AddComponent<Animator>();
        roleControl.audioSource = samuraiObject.AddComponent<AudioSource>();
        roleControl.erguangClip = new AudioClip { name = "slap" };
        roleControl.guzhangClip = new AudioClip { name = "clap" };
        GameObject enemyObject = new GameObject("enemy", play);
        enemyObject.transform.localPosition = new Vector3(2, 0, 0);
        roleControl.role2Animator = enemy = enemyObject.AddComponent<Animator>();
        // The stub animator has no controller to pick a first state, so both fighters start in
        // standby here.
        samurai.state = enemy.state = RoleControl.mStandbyAni;
        for (int i = 1; i <= 2; i++)
        {
            // Each clip lasts one second of game time. At 0.125 s frames and time scale 1, its
            // time passes 0.375 and then 0.5, so the 0.4 and 0.5 events fire together in the
            // fourth frame.
            samurai.events.Add(("Shanerguang" + i, 0.4f, "PlayShanErGuangSound"));
            samurai.events.Add(("Shanerguang" + i, 0.5f, "ShanErGuang" + i));
            samurai.events.Add(("Shanerguang" + i, 0.9f, "GuZhang"));
        }

        GameObject control = new GameObject("control panel", play);
        ControlPanel controlPanel = control.AddComponent<ControlPanel>();
        roleControl.controlPanel = controlPanel;
        controlPanel.roleControl = roleControl;
        controlPanel.slapListener = Button("slap", control);
        controlPanel.scoreLabel = scoreLabel = Label("score", control);

        guide = new GameObject("guide", play);
        guide.AddComponent<GuidPanel>().okButtonListener = Button("ok", guide);

        // Hidden top-level panel. ControlPanel shows it when a round's time runs out, and its
        // behaviours wake only then.
        controlPanel.gameEndPanel = endPanel = new GameObject("end panel", null, false);
        GameEndPanel gameEndPanel = endPanel.AddComponent<GameEndPanel>();
        gameEndPanel.restartListener = Button("restart", endPanel);
        gameEndPanel.endTextLabel = endText = Label("end text", endPanel);

        quitPanel = new GameObject("quit panel", null, false);
        QuitPanel quit = quitPanel.AddComponent<QuitPanel>();
        quit.quitButtonListener = Button("quit", quitPanel);
        quit.cancleButtonListener = Button("cancel", quitPanel);
        quit.quitLabel = quitLabel = Label("quit label", quitPanel);

        // Active from the start, so its script wakes on the first frame Program.Load plays.
        new GameObject("umeng").AddComponent<UmengGame>();
    }

    /// <summary>
    /// The name is also the word a player types to tap the button, as Program.Play finds buttons by
    /// name among active objects.
    /// </summary>
    UIEventListener Button(string name, GameObject parent, float x = 0)
    {
        GameObject button = new GameObject(name, parent);
        button.transform.localPosition = new Vector3(x, 0, 0);
        return button.AddComponent<UIEventListener>();
    }

    UILabel Label(string name, GameObject parent)
    {
        return new GameObject(name, parent).AddComponent<UILabel>();
    }

    public GameObject lobby;
    public GameObject play;
    public GameObject guide;
    public GameObject endPanel;
    public GameObject quitPanel;
    public Animator samurai;
    public Animator enemy;
    public UILabel scoreLabel;
    public UILabel endText;
    public UILabel quitLabel;
}

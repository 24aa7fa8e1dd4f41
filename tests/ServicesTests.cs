/*
 * Drives three services GameManager hands out, through the interfaces their callers use: text
 * lookup and line breaking, music, effect and special sound sources with their volumes, and tweens
 * that move, scale, rotate, fade, colour or report values. Time passes only through Engine.RunFor
 * and Engine.Frame, so each fade or tween is checked at set points along its length. TweenReceiver
 * collects the messages tweens send by name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// J6 texts, J7 sound, J8 tweens: the services GameManager builds, as their callers use them.
/// </summary>
public class ServicesTests : StartupTest
{
    [Fact]
    public void TextsComeInTheCurrentLanguageAndFitTheirMesh()
    {
        StartGame();
        IMultilanguage texts = GameManager.Instance.GetTextmanager();
        // The first start gives the Chinese text. FR is answered with the English text, and an
        // unknown id comes back as itself.
        Assert.Equal("开始", texts.GetText("play_id"));
        texts.SetCurrentLanguage(SuportedLanguages.EN);
        Assert.Equal("Play", texts.GetText("play_id"));
        texts.SetCurrentLanguage(SuportedLanguages.FR);
        Assert.Equal("Play", texts.GetText("play_id"));
        Assert.Equal("no_such_id", texts.GetText("no_such_id"));

        // Every id the code asks for is in the table in both languages.
        foreach (SuportedLanguages language in new[] { SuportedLanguages.EN, SuportedLanguages.CN })
        {
            texts.SetCurrentLanguage(language);
            foreach (string id in Enum.GetNames(typeof(TextIds)))
            {
                // A lookup that returns the id itself means the id is missing, so equality here
                // flags a gap in the table.
                Assert.NotEqual(id, texts.GetText(id));
            }
            Assert.NotEqual("purchase_removes_ads", texts.GetText("purchase_removes_ads"));
        }

        // Half a unit per Latin character: width 8 holds 16 characters; words stay whole.
        texts.SetCurrentLanguage(SuportedLanguages.EN);
        TextMesh mesh = Make("Text").AddComponent<TextMesh>();
        texts.GetTextToMatchWidth("popup_id", mesh, 8f);
        // More than two lines shows the text was broken. Rejoining with spaces gives back the
        // original, so breaks fall only where spaces were.
        Assert.True(mesh.text.Split('\n').Length > 2);
        Assert.All(mesh.text.Split('\n'), line => Assert.InRange(line.Length, 1, 16));
        Assert.Equal(texts.GetText("popup_id"), mesh.text.Replace('\n', ' '));

        // The collider's width (5): Chinese, one unit a character, is broken between characters.
        mesh.gameObject.AddComponent<BoxCollider>().size = new Vector3(5f, 1f, 1f);
        texts.SetCurrentLanguage(SuportedLanguages.CN);
        texts.GetTextToMatchCollider("popup_id", mesh);
        Assert.All(mesh.text.Split('\n'), line => Assert.InRange(line.Length, 1, 5));
        // Chinese lines rejoin with nothing between them, so the breaks fall between characters
        // and no character is dropped.
        Assert.Equal(texts.GetText("popup_id"), mesh.text.Replace("\n", ""));

        List<string> parts = texts.GetTextToMatchColliderTypeWriter("popup_id", mesh);
        // The typewriter variant leaves the mesh empty and hands the lines back for the caller to
        // write out.
        Assert.Equal("", mesh.text);
        Assert.Equal(texts.GetText("popup_id"), string.Join("", parts));
        Assert.All(parts, line => Assert.InRange(line.Length, 1, 5));
    }

    [Fact]
    public void SoundPlaysMusicEffectsAndSpecialSoundsAtTheSavedVolumes()
    {
        StartGame();
        // Volumes are saved and the game restarted, so the sound manager starts from the stored
        // values.
        Status.savedProperties.fxVolume = 0.5f;
        Status.savedProperties.musicVolume = 0.8f;
        Status.SaveGameStatus();
        RestartGame();
        ISound sound = GameManager.Instance.GetSoundManager();
        GameObject camera = CameraManagerGlobal.guiCamera.gameObject;
        AudioSource music = camera.GetComponent<AudioSource>();

        sound.AddLoopSound(SoundNames.TS_Music);
        Assert.True(music.isPlaying && music.loop);
        Assert.Equal("TS_Music", music.clip.name);
        // Music starts at 0 and fades in. After 0.5 s it is between 0.2 and 0.6, short of the
        // saved 0.8.
        Assert.Equal(0f, music.volume);
        Engine.RunFor(0.5f);
        Assert.InRange(music.volume, 0.2f, 0.6f);
        // Music turned off during the fade-in stays off.
        sound.ChangeMusicState();
        Engine.RunFor(0.6f);
        Assert.Equal(0f, music.volume);
        sound.ChangeMusicState();
        Assert.Equal(0.8f, music.volume);
        // Adding the same loop again does not restart the fade, so the volume stays at 0.8.
        sound.AddLoopSound(SoundNames.TS_Music);
        Assert.Equal(0.8f, music.volume);

        sound.AddFxSound(SoundNames.Buttons_Small);
        // Index 1 is the effect source, because GetComponentsInChildren lists the music source on
        // the camera itself first.
        AudioSource fx = camera.GetComponentsInChildren<AudioSource>()[1];
        Assert.Equal("Buttons_Small", fx.clip.name);
        Assert.Equal(0.5f, fx.volume);
        Assert.False(fx.loop);

        SpecialSounds engine = new SpecialSounds(SoundNames.Truck_EngineTruck);
        sound.AddSpecialSound(engine);
        AudioSource engineSource = engine.audioSource;
        Assert.True(engineSource != music && engineSource != fx && engineSource.isPlaying && engineSource.loop);
        // Adding the same SpecialSounds again reuses its source, so the camera still holds three
        // sources.
        sound.AddSpecialSound(engine);
        Assert.Same(engineSource, engine.audioSource);
        Assert.Equal(3, camera.GetComponentsInChildren<AudioSource>().Length);

        sound.SetFxVolume(0.3f);
        sound.SetMusicVolume(0.6f);
        Assert.Equal(0.3f, sound.GetFxVolume());
        // Special sounds follow the effect volume and the effect on/off switch, not the music
        // volume.
        Assert.Equal(0.3f, engineSource.volume);
        Assert.Equal(0.6f, music.volume);
        sound.ChangeFxState();
        Assert.Equal(0f, engineSource.volume);
        sound.ChangeFxState();
        Assert.Equal(0.3f, engineSource.volume);

        sound.StopSoundsWithFade();
        // The fade-out is still running at 0.5 s and has ended by 1.1 s.
        Engine.RunFor(0.5f);
        Assert.True(music.isPlaying);
        Engine.RunFor(0.6f);
        Assert.False(music.isPlaying);
        sound.StopAllSounds();
        Assert.False(engineSource.isPlaying);
        sound.DestroyAllSounds();
        // The destroyed sources disappear only after a frame; then just the music source remains.
        Engine.Frame();
        Assert.True(engine.audioSource == null);
        Assert.Single(camera.GetComponentsInChildren<AudioSource>());
    }

    [Fact]
    public void TweensMoveScaleTurnFadeAndReportByName()
    {
        StartGame();
        ITweenAnimation tween = GameManager.Instance.GetTweenAnimationManager();
        TweenReceiver target = Make("Target").AddComponent<TweenReceiver>();
        GameObject parent = Make("Parent");
        parent.transform.position = new Vector3(10f, 0f, 0f);
        GameObject box = Make("Box", parent);
        box.transform.localPosition = Vector3.zero;
        TweenReceiver own = box.AddComponent<TweenReceiver>();

        // The move waits 0.5 s, then runs linearly for 1 s and sends Done to target. With the true
        // flag, (2, 4, 0) is reached as a local position, giving world (12, 4, 0) under the parent
        // at x 10.
        tween.MakeTween(MoveTween.MoveTo, box, 2f, 4f, 0f, 1f, iTween.EaseType.linear, true, "Done", target.gameObject, 0.5f);
        Engine.RunFor(0.5f);
        Assert.True(new Vector3(10f, 0f, 0f) == box.transform.position);
        Engine.RunFor(0.5f);
        Assert.InRange(box.transform.localPosition.y, 1.8f, 2.2f);
        Engine.RunFor(0.6f);
        Assert.True(new Vector3(12f, 4f, 0f) == box.transform.position);
        Assert.Equal(1, target.done);

        tween.MakeTween(MoveTween.MoveTo, box, 1f, 0f, 0f, 1f);
        Engine.RunFor(0.5f);
        Assert.InRange(box.transform.position.x, 6.4f, 6.6f);
        Engine.RunFor(0.6f);
        Assert.True(new Vector3(1f, 0f, 0f) == box.transform.position);
        // With no receiver given, completion goes to OnCompleteTween on the box's own
        // TweenReceiver. The target (1, 0, 0) is reached as a world position.
        Assert.Equal(1, own.done);

        tween.MakeTween(MoveTween.ScaleTo, box, 2f, 3f, 1f, 0.5f);
        tween.MakeTween(MoveTween.RotateBy, box, 0f, 0.25f, 0f, 0.5f);
        TextMesh label = Make("Label", box).AddComponent<TextMesh>();
        tween.MakeTween(FadeTween.FadeTo, box, 0f, 0.5f);
        tween.MakeTween(Color.red, ColorTween.ColorTo, Make("Sign").AddComponent<TextMesh>().gameObject, 0.5f);
        // ValueTo calls Value on target repeatedly with the current number, ends on 10, then sends
        // Done.
        tween.ValueTo(0f, 10f, 0.5f, "Value", target.gameObject, null, "Done");
        Engine.RunFor(0.6f);
        Assert.True(new Vector3(2f, 3f, 1f) == box.transform.localScale);
        Assert.InRange(box.transform.eulerAngles.y, 89.9f, 90.1f);
        Assert.Equal(0f, label.color.a);
        Assert.Equal(Color.red, GameObject.Find("Sign").GetComponent<TextMesh>().color);
        Assert.Equal(10f, target.values[target.values.Count - 1]);
        Assert.True(target.values.Count > 10);
        // The second move, the scale, the rotation and the fade all complete on the box, giving
        // own four calls. Target gets two: the first move and ValueTo.
        Assert.Equal(2, target.done);
        Assert.Equal(4, own.done);
        Assert.Null(UnityEngine.Object.FindObjectOfType<iTween>());
    }
}

/// <summary>Counts the completion calls a tween sends by name, and keeps the values it reports.</summary>
public class TweenReceiver : MonoBehaviour
{
    /// <summary>
    /// Both Done and OnCompleteTween increment this, so it counts completions under either message
    /// name.
    /// </summary>
    public int done;
    public List<float> values = new List<float>();

    void Done()
    {
        done++;
    }

    void OnCompleteTween()
    {
        done++;
    }

    void Value(float value)
    {
        values.Add(value);
    }
}

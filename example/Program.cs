// The example: does what Unity would do for one level of stage 1 and prints what the game did.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

static class Program
{
    static void Main()
    {
        // A new install: settings start empty, in a file beside the program.
        PlayerPrefs.filePath = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        // Deleting every key means no rating is saved yet, so whatever this run rates, even
        // "failed", ranks above the saved one and gets written.
        PlayerPrefs.DeleteAll();
        // Sends the game's log lines to the console with a prefix, setting them apart from the
        // example's own lines.
        Debug.logger = line => Console.WriteLine("  [game] " + line);

        Console.WriteLine("Loading stage1_1");
        StageScene s = StageScene.Load("stage1_1");
        s.controller.SendMessage("StartThis");  // the intro's animation event
        Host.Frame();
        // Only the buttons that exist are named, since Button is GameObject.Find on "bulletBut"
        // plus the index.
        Console.WriteLine("Chamber: " + s.bullets.bulletsInChamber + " rounds, buttons " + string.Join(", ", Enumerable.Range(0, 6).Where(i => s.Button(i) != null).Select(i => "bulletBut" + i)));

        for (int shot = 0; shot < 3; shot++)
        {
            Console.WriteLine("Shot " + (shot + 1) + ": press chamber button " + shot);
            // Press fires bullet type 6 and takes the safety catch off; the bullet it returns is
            // the one named after the fired count less one.
            GameObject bullet = s.Press(shot);
            Host.RunFor(0.3f);
            Console.WriteLine("  slow motion " + s.bullets.sloMoOn + ", time scale " + Time.timeScale.ToString("0.00"));
            GameObject button = s.Button(shot);
            // JoystickSmall sets joyPos to the drag position minus the button position, so shots
            // 0, 1 and 2 steer by (40, -20), (40, 0) and (40, 20).
            var drag = new PointerEventData { position = (Vector2)button.transform.position + new Vector2(40, (shot - 1) * 20) };
            button.GetComponent<JoystickSmall>().OnDrag(drag);
            Host.Frames(10);
            var path = GameObject.Find(bullet.name + "/bulletPath").GetComponent<MegaShapeLine>();
            Console.WriteLine("  dragged: joyPos " + s.bullets.joyPos + ", path knot " + path.GetKnotPos(0, 2));
            s.Release(shot);
            Host.RunFor(0.5f);
            GameObject tin = s.tins[shot];
            // The hit point is 0.15 in front of the tin's centre, on the near face of its 0.3-wide
            // box.
            StageScene.Hit(tin, bullet);
            Host.Frame();
            Console.WriteLine("  hit a tin: score " + s.score.overallScore + ", tin velocity " + tin.GetComponent<Rigidbody>().velocity);
            // Land also zeroes the tin's velocities, so levelManager's rest check, which needs
            // both under restSpeed, sees it stopped.
            s.Land(tin);
            Host.Frame();
            Console.WriteLine("  tin down: tins left " + s.level.tinText.text);
        }

        Host.RunFor(2f);
        Console.WriteLine("Level ended: rating " + s.level.starRating + ", time " + s.timer.finalTime + ", shown score " + s.score.scoreText.text);
        // levelManager.saveRating builds both keys from stage 1 and level 1.
        foreach (string key in new[] { "stage1_1star", "level1StarRating1" })
        {
            Console.WriteLine("  saved " + key + " = " + PlayerPrefs.GetString(key));
        }
        // Set to 1 only when the level was not lost, unlocking level 2 of the stage.
        Console.WriteLine("  saved stage1_2 = " + PlayerPrefs.GetInt("stage1_2"));
        Console.WriteLine("  next level button shown: " + s.nextLevelButton.activeSelf);

        Console.WriteLine("Tap next level");
        s.menuControls.nextLevel();
        s.controller.SendMessage("levelOutAction");  // the level-out animation's event
        Host.Frames(3);
        s.menuControls.ActivateScene();
        Host.Frames(2);
        Console.WriteLine("Loaded level: " + Application.loadedLevelName);
        Console.WriteLine("Summary: shots " + s.bullets.totalBulletsFired + ", score " + s.score.overallScore + ", time " + s.timer.finalTime + ", rating " + s.level.starRating + ", next " + Application.loadedLevelName);
    }
}

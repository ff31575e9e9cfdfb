// Does the engine's part for the game: builds the scenes, runs frames and delivers the commands typed
// on standard input. Arguments: [xmlUrl] [backupUrl]. The prefs are kept in prefs.json here.
using System;
using UnityEngine;

PlayerPrefs.Load("prefs.json");
Host.Start(args);
for (string line; (line = Console.ReadLine()) != null;)
    Host.Run(line);
PlayerPrefs.Save();

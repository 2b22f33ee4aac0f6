// The scene builders of the console host: for each scene only the objects, names, fields, children
// and button wiring that the game's scripts look up, as the scenes in Unity hold them. No art:
// sprites and clips are names.
using System;
using UnityEngine;

static class Scenes
{
    public static void Register()
    {
    }
}

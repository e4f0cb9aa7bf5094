/*
 * Builds the scene, then runs each input line as a command and prints every Text label and each
 * object that was inactive before the command but active after it.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

Scene.Build();
string line;
while ((line = Console.ReadLine()) != null)
{
    var hidden = Object.FindObjectsOfType<GameObject>().Where(obj => !obj.activeSelf).ToList();
    Scene.Command(line);
    foreach (var label in Object.FindObjectsOfType<Text>())
        Console.WriteLine($"[{label.name}] {label.text}");
    foreach (var shown in hidden.Where(obj => obj.activeSelf))
        Console.WriteLine($"[{shown.name}] shown");
}

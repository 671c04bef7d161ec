/*
 * Static fields carry game choices from the menu to the loading and game scenes.
 */
using UnityEngine;

public class data_character{
    public static string roundLoad = "gameMenu";
    public static game_type Game_type = game_type.arcade;
    public static string Game_name = "various";
    public static int iconsToFind_COUNT = 10;
    public static int round_COUNT = 10;
}

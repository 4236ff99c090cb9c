/*
 * Holds static counters for the dishes and trash in the scene and for how many were handled, so
 * the values outlive a scene load and a later scoreboard can read them. Each property reads and
 * writes its backing field with no checks.
 */
using UnityEngine;
using UnityEngine.UI;

public static class PlayerStats
{
    static int totalDishes = 0;
    static int totalTrash = 0;


    static int dishesWashed = 0;
    static int trashDumped = 0;
    static int picturesStraightened = 0;

    public static int TotalDishes { get => totalDishes; set => totalDishes = value; }
    public static int TotalTrash { get => totalTrash; set => totalTrash = value; }
    public static int DishesWashed { get => dishesWashed; set => dishesWashed = value; }
    public static int TrashDumped { get => trashDumped; set => trashDumped = value; }
    public static int PicturesStraightened { get => picturesStraightened; set => picturesStraightened = value; }
}

using UnityEngine;

/// <summary>
/// Only the grid visibility of the endless cells is handled here.
/// </summary>
public class GameLevelController_Endless : GameLevelController
{
    /// <summary>
    /// List of endless cells that are placed under the level. 
    /// </summary>
    [SerializeField]
    GameEndlessCell[] gameEndlessCells;
   

    /// <summary>
    /// Every endless cell is shown in array order; an empty array does nothing.
    /// </summary>
    public void ShowGrid()
    {
        for(int i =0 ; i < gameEndlessCells.Length ; i ++)
        {
            gameEndlessCells[i].ShowGrid();
        }
    }
    
    /// <summary>
    /// Mirrors ShowGrid, hiding every endless cell.
    /// </summary>
    public void HideGrid()
    {
        for(int i =0 ; i < gameEndlessCells.Length ; i ++)
        {
            gameEndlessCells[i].HideGrid();
        }
    }


}

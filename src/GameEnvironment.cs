/*
 * Holds an environment's name, price and unlock flag as editor-made asset data.
 */
using System;
using UnityEngine;

[CreateAssetMenu(fileName = "Environment", menuName = "Environment/create", order = 1)]
public class GameEnvironment : ScriptableObject
{
    public string EnvName;

    public int Price;  

   public  bool UnlockStatus;    
}

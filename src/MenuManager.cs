/*
 * Game menu manager that inherits all behaviour from GameEngineMenuManager.
 */
using UnityEngine;
using System.Security.Cryptography;

public class MenuManager : GameEngineMenuManager
{
    public MenuManager ()
    {

    }
}

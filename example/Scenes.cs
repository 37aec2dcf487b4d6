// The scenes' part of the game: builds MenuGato, Street, House and Ending in code, as loading the
// Unity scene would. No art: objects are boxes at positions.
// In the street the cat walks at y 0; in the house floor N is at y 5 * (N - 1).
using System;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.U2D.Animation;

public static partial class Game
{
    private static readonly Material naked = new Material { name = "naked" };
    private static readonly Material outlined = new Material { name = "outlined" };

    private static void MenuGato()
    {
        var principal = Make("Menu Principal", 0, 0);
        var creditos = Make("Creditos", 0, 0);
        var config = Make("Menu Config", 0, 0);
        creditos.SetActive(false);
        config.SetActive(false);
        var menu = Make("MenuManager", 0, 0).AddComponent<MenuManager>();
        menu.menuPrincipal = principal;
        menu.creditos = creditos;
        menu.menuConfig = config;
        var audioManager = Make("AudioManager", 0, 0);
        var audio = Wire(audioManager.AddComponent<AudioManager>(), "fundoMusical", Source("Fundo Musical", audioManager), "clique", Source("Clique", audioManager), "cancela", Source("Cancela", audioManager));
        audio.audioMixer = new AudioMixer { name = "Mixer" };
        var transition = Make("TransitionManager", 0, 0).AddComponent<TransitionManager>();
        Button("Jogar", principal, audio.ClicarBotao, transition.LoadGameScene);
        Button("Config", principal, audio.ClicarBotao, menu.AbrirConfig);
        Button("Creditos", principal, audio.ClicarBotao, menu.AbrirCreditos);
        Button("Sair", principal, audio.CancelarBotao, menu.SairDoJogo);
        Button("FecharConfig", config, audio.CancelarBotao, menu.FecharConfig);
        Button("FecharCreditos", creditos, audio.CancelarBotao, menu.FecharCreditos);
        Button("VolumeBGM", config, audio.VolumeBGM);
    }

    private static void Street()
    {
        var input = Make("Input Handler", 0, 0);
        var handler = input.AddComponent<InputHandlerStreet>();
        var manager = input.AddComponent<StreetInteractablesManager>();
        onClick = handler.OnClick;
        var camera = Box("Main Camera", 0, 0, 8, 1, "MainCamera");
        camera.transform.position = new Vector3(0, 0, -9.67f);
        camera.GetComponent<Collider2D>().isTrigger = true;
        camera.AddComponent<Camera>();
        var player = Player(0, 0);
        var market = Box("Market", 0, 0, 24, 6, "Unlocked", "Walkable");
        var street = Box("Street", 17, 0, 50, 6, "Unlocked", "Walkable");
        street.SetActive(false);
        Box("Wall", -11, 0, 1, 1, "Wall", null, market);
        Box("Wall", 11, 0, 1, 1, "Wall", null, market);
        Box("Wall", -7, 0, 1, 1, "Wall", null, street);
        Box("Wall", 41, 0, 1, 1, "Wall", null, street);
        var fishmonger = Box("Fishmonger", -6, 0, 1, 1, "Untagged", null, market);
        fishmonger.GetComponent<Collider2D>().isTrigger = true;
        Wire(fishmonger.AddComponent<Fishmonger>(), "fishAnim", fishmonger.AddComponent<Animator>());
        var toStreet = Box("Arrow To Street", 9, 2, 1, 1, "MarketToStreet", "Interactable", market);
        var toMarket = Box("Arrow To Market", -5, 2, 1, 1, "StreetToMarket", "Interactable", street);
        var door = Box("Door To House", 30, 2, 2, 2, "DoorToHouse", "Interactable", street);
        var streetCorner = Make("Street Corner", -3, 0);
        var marketCorner = Make("Market Corner", 8, 0);
        foreach (var arrow in new[] { toStreet, toMarket })
        {
            Make("Start", arrow.transform.position.x, 0, arrow);
            arrow.AddComponent<SpriteResolver>();
            Wire(arrow.AddComponent<HighlightArrow>(), "sprite", arrow, "street", street, "market", market, "player", player, "mainCamera", camera, "streetCorner", streetCorner, "marketCorner", marketCorner, "script", input);
        }
        Make("Start", 30, 0, door);
        door.AddComponent<SpriteRenderer>().material = naked;
        Wire(door.AddComponent<StreetDoor>(), "outlined", outlined);
        Wire(handler, "player", player, "playerSprite", player, "playerAnimator", player, "mainCamera", camera, "playerSpeed", 5f, "manager", input);
        Wire(manager, "arrow", toStreet, "arrow2", toMarket, "door", door);
        Wire(camera.AddComponent<CameraFollow>(), "leftLimit", 0f, "rightLimit", 7.22f, "player", player, "script", input);
        Wire(player.AddComponent<PlayerBehaviourStreet>(), "handler", input);
    }

    private static void House()
    {
        var input = Make("Input Handler", 0, 0);
        var handler = input.AddComponent<InputHandler>();
        var manager = input.AddComponent<HouseInteractablesManager>();
        onClick = handler.OnClick;
        var camera = Make("Main Camera", 0, 0);
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 7.5f, -9.67f);
        camera.AddComponent<Camera>();
        camera.AddComponent<Animator>();
        var player = Player(-17, 0);
        var playerBehaviour = Wire(player.AddComponent<PlayerBehaviour>(), "handler", input);
        On(player, "Key", 1, playerBehaviour.UseKey);

        var garage = Zone("Garage", -12.5f, 15, 1, "Unlocked");
        var livingRoom = Zone("Living Room", 5, 20, 1, "Unlocked");
        var secondFloor = Zone("Second Floor", 5, 20, 2, "Locked");
        var thirdFloor = Zone("Third Floor", 5, 20, 3, "Locked");
        var roof = Zone("Roof", 7.5f, 15, 4, "Locked");
        var garageMask = Make("Garage Mask", 0, 0);
        var livingRoomMask = Make("Living Room Mask", 0, 0);
        var secondFloorMask = Make("Second Floor Mask", 0, 0);
        var thirdFloorMask = Make("Third Floor Mask", 0, 0);
        livingRoomMask.SetActive(false);
        secondFloorMask.SetActive(false);
        thirdFloorMask.SetActive(false);
        foreach (var (x, y) in new[] { (-20.5f, 0f), (15.5f, 0f), (-5.5f, 5f), (15.5f, 5f), (-5.5f, 10f), (15.5f, 10f), (-0.5f, 15f), (15.5f, 15f) })
        {
            Box("Wall", x, y, 1, 1, "Wall");
        }

        var bottom = Stairs("Bottom Stairs", 10, 1, "BottomStairs");
        var top = Stairs("Top Stairs", -2, 2, "TopStairs");
        var ladder = Stairs("Ladder", 12, 3, "Ladder");
        var stairsBottom = Wire(bottom.AddComponent<StairsBottom>(), "stairsAnim", bottom, "playerSprite", player, "playerTransform", player, "downPoint", bottom.transform.GetChild(0), "upPoint", bottom.transform.GetChild(1), "script", input,
            "garage", garage, "garageMask", garageMask, "livingRoom", livingRoom, "livingRoomMask", livingRoomMask, "secondFloor", secondFloor, "secondFloorMask", secondFloorMask);
        var stairsTop = Wire(top.AddComponent<StairsTop>(), "stairsAnim", top, "cameraAnim", camera, "playerSprite", player, "playerTransform", player, "downPoint", top.transform.GetChild(0), "upPoint", top.transform.GetChild(1), "script", input,
            "secondFloor", secondFloor, "secondFloorMask", secondFloorMask, "thirdFloor", thirdFloor, "thirdFloorMask", thirdFloorMask);
        var ladderScript = Wire(ladder.AddComponent<Ladder>(), "ladderAnim", ladder, "playerSprite", player, "playerTransform", player, "downPoint", ladder.transform.GetChild(0), "upPoint", ladder.transform.GetChild(1), "script", input,
            "thirdFloor", thirdFloor, "roof", roof);
        Wire(bottom.AddComponent<StairsOutline>(), "floor1", 1f, "floor2", 2f, "outlined", outlined);
        Wire(top.AddComponent<StairsOutline>(), "floor1", 2f, "floor2", 3f, "outlined", outlined);
        UpDown(bottom, stairsBottom.AnimationDone);
        UpDown(top, stairsTop.AnimationDone);
        UpDown(ladder, ladderScript.AnimationDone);

        var box = Interactable("Garage Box", -14, 2, "GarageBox", 1, -15);
        var car = Interactable("Car", -10, 3, "Car", 1, -10);
        var door = Interactable("Garage Door", -5, 1, "GarageDoor", 1, -7);
        var doorCollider1 = Box("Door Collider", -5.2f, 0, 0.4f, 1, "GarageDoor");
        var doorCollider2 = Box("Door Collider", -4.8f, 0, 0.4f, 1, "GarageDoor");
        var garageInteracts = Wire(box.AddComponent<GarageInteracts>(), "playerSprite", player, "playerTransform", player, "script", input, "garageBoxAnim", box, "boxDownPoint", box.transform.GetChild(0),
            "boxUpPoint", Make("Box Top", -14, 2), "carAnim", car, "door", door, "doorAnim", door, "doorPoint", Make("Door Point", -3, 0));
        var garageBox = box.AddComponent<GarageBox>();
        garageBox.script = garageInteracts;
        var carScript = car.AddComponent<Car>();
        carScript.script = garageInteracts;
        var garageDoor = Wire(door.AddComponent<GarageDoor>(), "doorCollider1", doorCollider1, "doorCollider2", doorCollider2, "boxCollider", box, "carCollider", car, "livingRoomMask", livingRoomMask, "script", box);
        UpDown(box, garageBox.AnimationDone);
        On(car, "Car", 1, carScript.AnimationDone);
        On(car, "Door", 1, carScript.JumpDone);
        On(door, "Open", true, garageDoor.OpenDoor, garageDoor.AnimationDone);
        On(door, "Try", 1, garageDoor.TryDone);

        var human = Make("Human", 4, 5);
        human.AddComponent<SpriteRenderer>().enabled = false;
        var humanControler = human.AddComponent<HumanControler>();
        var humanStairs = Make("Human Stairs", -2, 7.5f);
        var humanStairsScript = Wire(humanStairs.AddComponent<HumanStairs>(), "script", human);
        var humanLadder = Wire(ladder.AddComponent<HumanLadder>(), "human", human);
        UpDown(humanStairs, humanStairsScript.AnimationDone);
        On(ladder, "Human Up", 1, humanLadder.HumanLadderDone);
        On(human, "Look", true, humanControler.EndGame);

        var stool = Interactable("Roof Stool", 5, 2, "RoofStool", 3, 6);
        var lightSwitch = Box("Switch", 5, 13.5f, 0.6f, 0.6f, "Switch");
        var stools = Wire(stool.AddComponent<SwitchAndStools>(), "playerSprite", player, "playerTransform", player, "script", input, "stoolAnim", stool, "DownPoint", stool.transform.GetChild(0),
            "UpPoint", Make("Stool Top", 5, 12), "switchAnim", lightSwitch);
        var switchScript = lightSwitch.AddComponent<Switch>();
        switchScript.script = stools;
        switchScript.human = humanControler;
        UpDown(stool, stools.StoolDone);
        On(lightSwitch, "Flip", 1, switchScript.AnimationDone, switchScript.AlertHuman);
        On(lightSwitch, "Human", 1, switchScript.HumanAnimationDone);

        var pc = Interactable("PC", 5, 2, "PC", 2, 6);
        var key = Box("Key", 4, 7.8f, 0.6f, 0.6f, "Key");
        var pcAndKey = Wire(pc.AddComponent<PCandKey>(), "human", human, "playerSprite", player, "playerTransform", player, "script", input, "pcAnim", pc, "DownPoint", pc.transform.GetChild(0),
            "UpPoint", Make("PC Top", 5, 6.5f), "keyAnim", key);
        var keyScript = key.AddComponent<Key>();
        keyScript.script = pcAndKey;
        keyScript.inputHandler = handler;
        On(pc, "Beg", true, pcAndKey.BegDone);
        On(pc, "Cat Up", 1, pcAndKey.CatPCDone);
        On(pc, "Cat Down", 1, pcAndKey.CatPCDone);
        On(pc, "PC OFF", true, pcAndKey.PCAnimationDone, pcAndKey.Usable);
        On(key, "Get", true, keyScript.KeyDone);

        var electrical = Interactable("Electrical", 3, 1, "Electrical", 4, 4);
        electrical.AddComponent<SpriteResolver>();
        var elec = Wire(electrical.AddComponent<Electrical>(), "playerAnim", player, "point", electrical.transform.GetChild(0), "player", player, "script", input, "resolver", electrical, "human", human);

        Wire(humanControler, "humanSprite", human, "humanAnim", human, "humanSpeed", 2f, "pcPoint", Make("PC Point", 4, 5), "stairsDown", top.transform.GetChild(0), "stairsUp", top.transform.GetChild(1),
            "wallSwitch", Make("Switch Point", 4, 10), "ladderDown", ladder.transform.GetChild(0), "ladderUp", ladder.transform.GetChild(1), "elecBox", Make("Electrical Point", 6, 15),
            "humanStairs", humanStairs, "script", stool, "switchAnim", lightSwitch, "pcAnim", pc, "pcScript", pc, "ladderAnim", ladder);
        Wire(handler, "player", player, "playerSprite", player, "playerAnimator", player, "mainCamera", camera, "playerSpeed", 5f, "clickPosition", new Vector2(-17, 0), "manager", input, "garage", box, "stools", stool, "pc", pc);
        Wire(manager, "script", input, "stairsBottom", bottom, "stairsTop", top, "garageDoor", door, "garage", box, "car", car, "roofStools", stool, "ladder", ladder, "pc", pc, "elec", elec);
    }

    private static void Ending()
    {
        var ending = Make("Ending", 0, 0);
        Button("Menu", ending, ending.AddComponent<Ending>().BackToMenu);
    }

    private static void Button(string name, GameObject panel, params Action[] calls)
    {
        Button(name, panel, value => Array.ForEach(calls, call => call()));
    }

    private static GameObject Source(string name, GameObject parent)
    {
        var source = Make(name, 0, 0, parent);
        source.AddComponent<AudioSource>();
        return source;
    }

    private static GameObject Player(float x, float y)
    {
        var player = Box("Player", x, y, 1, 1, "Player");
        player.AddComponent<SpriteRenderer>().sortingOrder = 5;
        player.AddComponent<Animator>();
        return player;
    }

    // A floor's walkable zone, 4 high around the floor's height, outlined on hover from its floor.
    private static GameObject Zone(string name, float x, float width, int floor, string tag)
    {
        return Outlined(Box(name, x, 5 * (floor - 1), width, 4, tag, "Walkable"), floor);
    }

    // An interactable standing on its floor, with its start point on the floor as child 0.
    private static GameObject Interactable(string name, float x, float width, string tag, int floor, float startX)
    {
        var interactable = Box(name, x, 5 * (floor - 1) + 1.2f, width, 1, tag, "Interactable");
        Make("Start", startX, 5 * (floor - 1), interactable);
        return Outlined(interactable, floor);
    }

    // Stairs or a ladder between a floor and the one above: child 0 below, child 1 above.
    private static GameObject Stairs(string name, float x, int floor, string tag)
    {
        var stairs = Box(name, x, 5 * floor - 2.5f, 2, 2, tag, "Interactable");
        Make("Start", x - 1, 5 * (floor - 1), stairs);
        Make("Start", x + 1, 5 * floor, stairs);
        stairs.AddComponent<SpriteRenderer>().material = naked;
        return stairs;
    }

    private static GameObject Outlined(GameObject target, int floor)
    {
        target.AddComponent<SpriteRenderer>().material = naked;
        Wire(target.AddComponent<WhatFloor>(), "floor", floor, "outlined", outlined);
        return target;
    }

    private static void UpDown(GameObject animated, Action call)
    {
        On(animated, "Up", 1, call);
        On(animated, "Down", 1, call);
    }
}

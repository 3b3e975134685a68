using Otter;
using System;
using System.Linq;
using AnimalHerderer.entities;
using AnimalHerderer.ui;
using TiledSharp;
using AnimalHerderer.ui.ChatBox;
using AnimalHerderer.entities.Freeps;
using AnimalHerderer.ui.PauseMenu;
using AnimalHerderer.Utility;
using AnimalHerderer.entities.Animals;

namespace AnimalHerderer.scenes.Levels
{
    class LevelOne : Scene
    {
        public const int _width = 4320;
        public const int _height = 2880;
        bool _addGlobalUI;

        //Tiled
        public TiledSharp.TmxMap tmxMap;
        public GridCollider grid;
        public Tilemap layerOne, layerTwo, layerThree, layerFour;

        public LevelOne() : base(0,0)
        {
            _addGlobalUI = true;
            
            tmxMap = new TmxMap(Assets.LEVELONE);
            layerOne = new Tilemap(Assets.TILES, _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
            layerTwo = new Tilemap(Assets.TILES, _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
            layerThree = new Tilemap(Assets.TILES, _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
            layerFour = new Tilemap(Assets.TILES, _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
            // Walls use the SOLID collision label, which matches the Player's AddCollision.
            grid = new GridCollider(_width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT, new int[] { (int)Global.Type.SOLID });
            Entity map = new Entity(0,0,null, grid);
            Add(map);

            //set tile map default names to utilize Tiled names
            layerOne.DefaultLayerName = tmxMap.Layers[3].Name;
            layerTwo.DefaultLayerName = tmxMap.Layers[2].Name;
            layerThree.DefaultLayerName = tmxMap.Layers[1].Name;
            layerFour.DefaultLayerName = tmxMap.Layers[0].Name;

            // Loop through layers in Tiled map
            for (int layer = 0; layer < tmxMap.Layers.Count; layer++)
            {
                TmxLayer tmxLayer = tmxMap.Layers[layer];

                //Add layers to tilemap based on layer names to create layers within tilemap
                // Do this by setting ENG layer names to tiled layer names by doing if statements for each names
                if (tmxLayer.Name == "Layer 1") //making more tile define if statements will allow for a more dynamic map builder when using external program to build map. THis allows for the layers from a lot of maps to be used within this game
                {
                    // The second argument is the layer depth, which counts down as the Tiled index
                    // rises; with four layers, index 0 gets 4 and index 3 gets 1, so later Tiled
                    // layers get a lower depth.
                    layerOne.AddLayer(tmxLayer.Name, (tmxMap.Layers.Count - layer));
                }
                else if (tmxLayer.Name == "Layer 2")
                {
                    layerTwo.AddLayer(tmxLayer.Name, (tmxMap.Layers.Count - layer));
                }
                else if (tmxLayer.Name == "Layer 3")
                {
                    layerThree.AddLayer(tmxLayer.Name, (tmxMap.Layers.Count - layer));
                }
                else
                {
                    layerFour.AddLayer(tmxLayer.Name, (tmxMap.Layers.Count - layer));
                }

                for (int x = 0; x < tmxMap.Width; x++)
                {
                    for (int y = 0; y < tmxMap.Height; y++)
                    {
                        //Tiled uses a row a major index layout... what that means is they plot layers into an array flattened. Which means the x,y plays should be handled this way -> y * tmxMap.Width + x tmxMap.Width is the calcuation needed here
                        int tileIndex = y * tmxMap.Width + x;

                        if (tmxLayer.Name == "Layer 1")
                        {
                            //Tiled uses 0 to define no tile, and any other value is treated as a tile with positive integers that go on from +1 that should remain constant for each layer... Otter uses 0 as a tile and -1 as a defined as no tile, thus -1 in the Set Tile method
                            if (tmxLayer.Tiles[tileIndex].Gid != 0)
                            {
                                layerOne.SetTile(x, y, tmxLayer.Tiles[tileIndex].Gid - 1, tmxLayer.Name); // Otter tilemap adds a layerName, which is weird cause I want to organize the layers manually on my own to make ti as close to Tiled <-> Otter... setting 0 will be the default layer created in the tilemap thus setting it to tmxLayer.Name will make it work for every layer in order
                            }

                            if (tmxLayer.Tiles[tileIndex].Gid != 0 )
                            {
                                // Only tiles on "Layer 1" block movement, and any non-empty tile
                                // there becomes a wall in the grid, whatever its gid.
                                grid.SetTile(x, y, true);
                            }
                        }
                        else if (tmxLayer.Name == "Layer 2")
                        {

                            if (tmxLayer.Tiles[tileIndex].Gid != 0)
                            {
                                layerTwo.SetTile(x, y, tmxLayer.Tiles[tileIndex].Gid - 1, tmxLayer.Name);
                            }
                        }
                        else if (tmxLayer.Name == "Layer 3")
                        {

                            if (tmxLayer.Tiles[tileIndex].Gid != 0)
                            {
                                layerThree.SetTile(x, y, tmxLayer.Tiles[tileIndex].Gid - 1, tmxLayer.Name);
                            }
                        }
                        else
                        {
                            //For Layer 4...
                            layerFour.SetTile(x, y, tmxLayer.Tiles[tileIndex].Gid - 1, tmxLayer.Name);
                        }
                    }
                }
            }



            //We add the layers in this order so that we can see the enemies behind a tile placed in the air... This is one layer off the current map but I kept it here anyways
            AddGraphic(layerFour);
            AddGraphic(layerThree);
            AddGraphic(layerTwo);
            AddGraphic(layerOne);

            Global.cam = new AnimalHerderer.Utility.Camera(100, 2);
            //add entities

            Global.player = new Player(720, 480);
            Add(Global.player);

            Add(new Score(16));
            Add(new Lives(-106));
            Add(new TextInput(100, 100));
            Add(new TextDisplayBox(10, 10));

            for(int i = 0; i < 100; i++)
            {
                // Foxes spawn inside 1440 by 960, the area the camera and wraparound use, not the
                // full 4320 by 2880 tilemap; the 16 margin keeps them off the edges.
                Add(new Fox(Rand.Int(16, Global.MW - 16), Rand.Int(16, Global.MH - 16)));
            }

            Add(new FFox(740, 480, Otter.Color.Random));

            Add(Global.cam);

            string number = "01";
            int offset = 0;
            // Each character of the string becomes its own Numbers entity, spaced 7 pixels apart
            // starting at x 351.
            for (int i = 0; i < number.Length; i++)
            {
                Add(new Numbers(351 + offset, 14, (number[i]).ToString(), Otter.Color.White, 1.0f, 1));
                offset += 7;
            }
            // PausePerson goes into group 100, not group 0, so pausing group 0 leaves it running
            // and it can still unpause the game.
            Add(new PausePerson()); // Added at end for reason!!
        }

        public override void Begin()
        {
            base.Begin();
            // Begin runs after the constructor, so the player has been added, but Global.PlayerX
            // and PlayerY are only written in Player.Update and may still hold older values here.
            Global.cam.adjustToPlayer(Global.MW, Global.MH, Global.PlayerX, Global.PlayerY);
        }
        public override void Update()
        {
            base.Update();
            // Group 0 is the group PausePerson pauses, so level updates stop while the menu is
            // open.
            if (!IsGroupPaused(0))
            {
                if (_addGlobalUI) // should be called once
                {
                    _addGlobalUI = false;
                    

                }

                Shared.LevelUpdate(Global.GAME.Scene);

                
            }

        }

        public override void Render()
        {
            base.Render();
        }
    }
}

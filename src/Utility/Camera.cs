/*
 * A scene entity that places the scene camera over a player point inside the map. adjustToPlayer
 * jumps the camera so the point is centred, clamped to the map, and followPlayer nudges it by at
 * most the player speed per call once the point leaves a central box. Both read Scene, so the
 * entity must be added to a scene first.
 */
using AnimalHerderer.ui;
using Otter;
using System;
namespace AnimalHerderer.Utility
{
    class Camera : Entity
    {
        private float _cameraOffset;
        private float _cameraSpeed;

        private float newCameraX;
        private float newCameraY;

        public Camera(float cameraOffset, float cameraSpeed)
        {
            _cameraOffset = cameraOffset;
            _cameraSpeed = cameraSpeed;
        }

        public void adjustToPlayer(int mapWidth, int mapHeight, float playerX, float playerY)
        {
            Scene.CenterCamera(playerX, playerY);

            // With a 720 by 480 game in a 1440 by 960 map, a player at (100, 100) gives (-260,
            // -140), clamped to (0, 0); at (1400, 900) it gives (1040, 660), clamped to (720,
            // 480).
            newCameraX = playerX - (Global.GAME.Width / 2);
            newCameraY = playerY - (Global.GAME.Height / 2);

            // Hold camera in map
            if (newCameraX < 0)
            {
                newCameraX = 0;
            }
            if (newCameraY < 0)
            {
                newCameraY = 0;
            }

            if (newCameraX > mapWidth - Global.GAME.Width)
            {
                newCameraX = mapWidth - Global.GAME.Width;
            }
            if (newCameraY > mapHeight - Global.GAME.Height)
            {
                newCameraY = mapHeight - Global.GAME.Height;
            }

            Scene.CameraX = Math.Abs(newCameraX);
            Scene.CameraY = Math.Abs(newCameraY);
        }

        public void followPlayer(int mapWidth, int mapHeight, float playerX, float playerY, float playerSpeed)
        {
            if (_cameraSpeed != playerSpeed)
            {
                _cameraSpeed = playerSpeed;
            }

            // SideToSide
            if (playerX - Scene.CameraX < (320 + _cameraOffset) - _cameraSpeed)
            {
                if (Scene.CameraX > 0)
                {
                    Scene.CameraX -= _cameraSpeed;
                }
            }
            else if (Scene.CameraX + Global.GAME.Width - playerX < (200 + _cameraOffset) - _cameraSpeed && Scene.CameraX + Global.GAME.Width < mapWidth)
            {
                Scene.CameraX += _cameraSpeed;
            }

            // UpDown
            if (playerY - 180 - Scene.CameraY < (010 + _cameraOffset) - _cameraSpeed)
            {
                if (Scene.CameraY > 0)
                {
                    Scene.CameraY -= _cameraSpeed;
                }
            }
            else if (Scene.CameraY + Global.GAME.Height - playerY < (090 + _cameraOffset) - _cameraSpeed && Scene.CameraY + Global.GAME.Height < mapHeight)
            {
                Scene.CameraY += _cameraSpeed;
            }
        }
    }
}

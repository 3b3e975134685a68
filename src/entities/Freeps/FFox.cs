/*
 * Drives a fox that walks toward the nearest Player and stops beside it. Each Update either scans
 * for the closest player, fixing a heading from the fox's position at that moment, or steps two
 * units per frame along that heading until it is within 20 units, facing the target with a walk or
 * stand animation. A countdown forces a fresh scan every ScanTimerMax frames, so the fox re-aims
 * only then. LoadCorrectSpritemap rebuilds the animations at construction and whenever the shared
 * isSpritemapChanged flag is set.
 */
using System;
using Otter;
using AnimalHerderer;
using AnimalHerderer.entities.Controllers;

namespace AnimalHerderer.entities.Freeps
{
  /// <summary>
  ///  The Fox uses its own sprite sheet, each sprite is 50 x 50
  /// </summary>
  class FFox : Entity
  {
    public static bool canPlayerCollide = true;
    /// <summary>
    /// Static and shared by every fox. LoadCorrectSpritemap clears it, so after it is set only the
    /// first fox whose Update runs reloads its sprites.
    /// </summary>
    public static bool isSpritemapChanged = true;
    public static bool OneTimeGrappleAngle = true;
    private Spritemap<string> _spriteMap;
    private bool _hMove, _vMove;
    
    private BasicMovement movement;
    const float chaseSpeedMax = 2f;
    float chaseSpeed;
    bool one;
    private bool isSeekingTarget;
    /// <summary>
    /// Search radius for ScanAllTargets. It starts at 3650 at construction but is reset to 1670 at
    /// each rescan, so players farther away than that are ignored.
    /// </summary>
    private float closestDistanceItem;
    private Entity closestItem;
    /// <summary>
    /// Heading from the target back to the fox, in radians within 0 to 2π. Update subtracts its
    /// cosine and sine, so the fox moves the opposite way, toward the target.
    /// </summary>
    private double angleInRadians;
		/// <summary>
		/// The rescan period in frames.
		/// </summary>
		private const int ScanTimerMax = 50;
    private int scanAgain;

    private int hitTimerMax;

    private float _X;
    private float _Y;
    private float _grappleDragSpeed;
    private Vector2 velocity;
    private bool _isCloseEnoughToPlayer;
    public Color FoxColor;

    public FFox(float x, float y, Color _foxColor) : base()
    {
      this._hMove = true; this._vMove = true; 
      this.movement = new BasicMovement(400, 400, 400);
    
      chaseSpeed = chaseSpeedMax;
      one = true;

      isSeekingTarget = true;
      closestDistanceItem = 3650f;
      angleInRadians = 1d;
      scanAgain = ScanTimerMax;
      hitTimerMax = Rand.Int(100, 150);
      this._grappleDragSpeed = 9f;
      FoxColor = Color.White;
      X = x;
      Y = y;

        FoxColor = _foxColor;

      // A 10 x 10 box tagged FFOX, moved by the Collider offsets below relative to the centred
      // sprite.
      SetHitbox(10, 10, Global.Type.FFOX);
      Collider.X = -5f;
      Collider.Y = 5f;

      // The fox walks by its own chase, so its movement axis is bound to no input.
      Axis movementAxis = new Axis();
      movement.Axis = movementAxis;
      movement.Collider = Collider;
      // BasicMovement only stops against colliders tagged SOLID.
      movement.AddCollision(new int[] { (int)Global.Type.SOLID });

      AddComponents(movementAxis, movement);

      LoadCorrectSpritemap();

      _spriteMap.CenterOrigin();

      // Passing Color.White gives the fox a random tint instead of a white one.
      if (FoxColor == Color.White)
      {
        _spriteMap.Color = Color.Random;
      }
      else
      {
        _spriteMap.Color = FoxColor;
      }

      movement.Speed = Global.FFoxSpeed;
      Layer = 1;
    }

    // Update is called once per frame

    public override void Update()
    {
      base.Update();
      if (isSpritemapChanged == true)
      {
        LoadCorrectSpritemap();
      }
      if (isSeekingTarget == true)
      {
        ScanAllTargets();
      }
      else
      {
        if (AmICloseEnoughToPlayer() == false)
        {
          chaseSpeed = chaseSpeedMax;

          // Example: a fox at (100, 0) with its target at (0, 0) has angle 0, so X drops by 2 to
          // 98 each frame. The heading is not recomputed here, so a moving player is followed only
          // after the next scan.
          this.X -= (chaseSpeed * (float)Math.Cos(angleInRadians));
          this.Y -= (chaseSpeed * (float)Math.Sin(angleInRadians));

          // Facing is judged against the target's own X, so the fox faces the player it walks to.
          if (this.X >= closestItem.X)
          {
            ChangeAnimTo("walkLeft");
            _spriteMap.FlippedX = true;
          }
          else
          {
            ChangeAnimTo("walkRight");
            _spriteMap.FlippedX = false;
          }
        }
        else
        {
          // I am close enough, just idle
          if (_isCloseEnoughToPlayer == true)
          {
            if (this.X >= closestItem.X)
            {
              ChangeAnimTo("standLeft");
              _spriteMap.FlippedX = true;
            }
            else
            {
              ChangeAnimTo("standRight");
              _spriteMap.FlippedX = false;
            }
          }
        }
      }

      // Scan after a certain about of time
      if (scanAgain <= 0)
      {
        // Counter trace with ScanTimerMax 50: the reset fires on the 51st update and leaves 49
        // after the decrement below, and the new scan runs at the top of the next Update.
        // closestItem is nulled only together with setting isSeekingTarget, so the walking branch
        // never reads it while it is null.
        isSeekingTarget = true;
        closestItem = null;
        closestDistanceItem = 1670f;
        scanAgain = ScanTimerMax;
      }

      if (scanAgain > 0)
      {
        scanAgain--;
      }
    }

    /// <summary>
    /// Keeps the nearest Player within closestDistanceItem, and with &lt;= a tie goes to the later
    /// player enumerated. If none is in range, closestItem stays null and the fox rescans every
    /// frame.
    /// </summary>
    private void ScanAllTargets()
    {
      foreach (Player player in GetEntities<Player>())
      {
        var distance = Util.Distance(this, player);
        if (distance <= closestDistanceItem)
        {
          closestDistanceItem = distance;
          closestItem = player;
        }
      }

      if (closestItem != null)
      {
        isSeekingTarget = false;
        GetDirection();
      }
    }
    /// <summary>
    /// Math.Atan2 on (fox minus target), with positions truncated to ints, gives -π to π. Negative
    /// results are shifted by 360 degrees, which leaves cosine and sine unchanged. Example: a fox
    /// at (0, -10) with its target at (0, 0) gives -90 degrees, stored as 270 degrees.
    /// </summary>
    public void GetDirection()
    {
      Point destination = new Point((int)closestItem.X, (int)closestItem.Y);
      Point currentPosition = new Point((int)this.X, (int)this.Y);

      this.angleInRadians = Math.Atan2(
    currentPosition.Y - destination.Y,
    currentPosition.X - destination.X
  );
      float angle = MathHelper.ToDegrees((float)angleInRadians);
      if (angle < 0)
      {
        angle += 360;
        angleInRadians = MathHelper.ToRadians(angle);
      }
    }

    /// <summary>
    /// Needs closestItem to be set. The 20-unit radius decides between walking and standing, and
    /// the result is also kept in _isCloseEnoughToPlayer.
    /// </summary>
    public bool AmICloseEnoughToPlayer()
    {
      if (Util.Distance(this, closestItem) <= 20f)
      {
        _isCloseEnoughToPlayer = true;
        return true;
      }
      _isCloseEnoughToPlayer = false;
      return false;
    }

    /// <summary>
    /// Same calculation as GetDirection: the stored angle is that of the vector from (sourceX,
    /// sourceY) to (destX, destY).
    /// </summary>
    public void GetRealDirection(int destX, int destY, int sourceX, int sourceY)
    {
      Point destination = new Point(sourceX, sourceY);
      Point currentPosition = new Point(destX, destY);

      this.angleInRadians = Math.Atan2(
    currentPosition.Y - destination.Y,
    currentPosition.X - destination.X
  );
      float angle = MathHelper.ToDegrees((float)angleInRadians);
      if (angle < 0)
      {
        angle += 360;
        angleInRadians = MathHelper.ToRadians(angle);
      }
    }
    /// <summary>
    /// Builds a velocity of length _grappleDragSpeed (9) along the angle, so angle 0 gives (9, 0).
    /// </summary>
    private void GetVelocity(double originalAngle)
    {
      float angle = MathHelper.ToDegrees((float)originalAngle);
      this._X = _grappleDragSpeed * (float)Math.Cos(originalAngle);
      this._Y = _grappleDragSpeed * (float)Math.Sin(originalAngle);
      velocity = new Vector2(_X, _Y);
    }
    public double GetAngle(float angle)
    {
      return MathHelper.ToRadians(angle);
    }
    /// <summary>
    /// Calls Play only when the requested animation is not already current, so it can run every
    /// frame without replaying the same animation.
    /// </summary>
    public void ChangeAnimTo(string desiredAnimation)
    {
      if (_spriteMap.CurrentAnim != desiredAnimation)
      {
        _spriteMap.Play(desiredAnimation);
      }
    }
    /// <summary>
    /// Acts only when neither _hMove nor _vMove is set. Each walk animation becomes its standing or
    /// shooting pose, and any other animation keeps playing.
    /// </summary>
    public void StopWalkingAnimations()
    {
      if (_hMove == false && _vMove == false)
      {
        switch (_spriteMap.CurrentAnim)
        {
          case "walkUp":
            _spriteMap.Play("standUp");
            break;
          case "walkDown":
            _spriteMap.Play("standDown");
            break;
          case "walkLeft":
            _spriteMap.Play("standLeft");
            break;
          case "walkRight":
            _spriteMap.Play("standRight");
            break;
          case "walkShootUp":
            _spriteMap.Play("shootUp");
            break;
          case "walkShootDown":
            _spriteMap.Play("shootDown");
            break;
          case "walkShootLeft":
            _spriteMap.Play("shootLeft");
            break;
          case "walkShootRight":
            _spriteMap.Play("shootRight");
            break;
        }
      }
    }

    public void LoadCorrectSpritemap()
    {
      isSpritemapChanged = false;

      if (_spriteMap != null)
      {
        _spriteMap.Clear();
      }
      _spriteMap = null;
      // Animations must be added before Play("standDown") can find that name. Assigning Graphic
      // last makes this new map the one the entity shows.
      _spriteMap = new Spritemap<string>(Assets.FOX, 50, 50);
      AddNewSprites();
      _spriteMap.Update();
      _spriteMap.CenterOrigin();
      _spriteMap.Play("standDown");
      Graphic = _spriteMap;
    }

    public void AddNewSprites()
    {
      var fSpeed = 3f;
      var aSpeed = 3f;
      // Frame numbers index the 50 by 50 cells of the fox sheet. Left and right share frames and
      // differ only by the FlippedX value that Update sets. standDown uses frame 9, the first
      // frame of walkDown.
      _spriteMap.Add("standRight", new int[] {0}, fSpeed, fSpeed);
      _spriteMap.Add("standLeft", new int[] {0}, fSpeed, fSpeed);
      _spriteMap.Add("standUp", new int[] { 23 }, fSpeed, fSpeed);
      _spriteMap.Add("standDown", new int[] { 9 }, fSpeed, fSpeed);

      _spriteMap.Add("walkRight", new int[] { 1, 2, 3, 4, 5, 6, 7, 8 }, fSpeed, fSpeed);
      _spriteMap.Add("walkLeft", new int[] { 1, 2, 3, 4, 5, 6, 7, 8 }, fSpeed, fSpeed);
      _spriteMap.Add("walkUp", new int[] { 19, 20, 21, 22, 23, 24, 25, 26, 27, 28 }, aSpeed, aSpeed);
      _spriteMap.Add("walkDown", new int[] { 9, 10, 11, 12, 13, 14, 15, 16, 17, 18 }, aSpeed, aSpeed);
      
      _spriteMap.Add("shootRight", new int[] { 5 }, fSpeed, fSpeed);
      _spriteMap.Add("shootLeft", new int[] { 5 }, fSpeed, fSpeed);
      _spriteMap.Add("shootUp", new int[] { 7 }, fSpeed, fSpeed);
      _spriteMap.Add("shootDown", new int[] { 9 }, fSpeed, fSpeed);

      _spriteMap.Add("walkShootRight", new int[] { 5, 6 }, fSpeed, fSpeed);
      _spriteMap.Add("walkShootLeft", new int[] { 5, 6 }, fSpeed, fSpeed);
      _spriteMap.Add("walkShootUp", new int[] { 7, 8 }, fSpeed, fSpeed);
      _spriteMap.Add("walkShootDown", new int[] { 9, 10 }, fSpeed, fSpeed);

      _spriteMap.Add("death", new int[] { 29,30,31, 32}, 16, 16);


    }
    public override void Render()
    {
      base.Render();
    }

    public void Destroy()
    {
        RemoveSelf();
    }
  }
}

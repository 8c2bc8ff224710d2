namespace RENNOTIA.Foundation
{
    //DO NOT CHANGE THE ORDER OF THESE ITEMS! THESE ARE USED BY MULTIPLE USERS!
    //ADD TO THE END OF THE LIST IF A NEW TYPE IS CREATED
    public enum PhantomSpriteQueuedActionTypes
    {
        /// <summary>
        /// Stored values depend on member order, so appending keeps existing data valid.
        /// </summary>
        FADE,
        MOVE,
        TILE_MAP_ANIMATION,
        FLIP_ANIMATION_PLAYBACK,
        SET_VISIBLE,
        CROSS_FADE,
        SCALE,
        SCALE_X,
        SCALE_Y,
        ROTATE,
        ANIMATED_CLIP,
        START_ANIMATION,
        STOP_ANIMATION,
        HORIZONTAL_FLIP,
        VERTICAL_FLIP,
        SKEWED_PARABOLA,
        SKEWED_PARABOLA_HORIZONTAL,
        MOTION_BLUR,
        STATIC_BLUR,
        PLAY_SOUND,
        STOP_SOUND,
        FADE_IN_SOUND,
        FADE_OUT_SOUND,
        CHANGE_TEXT,
        CHANGE_TEXTURE,
        CHANGE_TILEMAP,
        CHANGE_ANIMATING_TILEMAP,
        DUMMY_ACTION,
        KILL_PARTICLES,
        COLOR_SHIFT
    }
}

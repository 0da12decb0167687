namespace ClickAssist
{
    // ************************************************************
    // enum定義
    // ************************************************************

    /// <summary>
    /// mouse action
    /// </summary>
    public enum MouseEventMode
    {
        /// <summary>
        /// mouse action stop
        /// </summary>
        STOP,

        /// <summary>
        /// mouse action left click
        /// </summary>
        LEFT_CLICK,

        /// <summary>
        /// mouse action right click
        /// </summary>
        RIGHT_CLICK,

        /// <summary>
        /// mouse action left double click
        /// </summary>
        LEFT_DBLCLICK,

        /// <summary>
        /// mouse action left drag(mouse event down left)
        /// </summary>
        LEFT_DRAG,

        /// <summary>
        /// mouse action right drag(mouse event down right)
        /// </summary>
        RIGHT_DRAG,

        /// <summary>
        /// mouse action wheelup(like up key up, direction up)
        /// </summary>
        WHEEL_UP,

        /// <summary>
        /// mouse action wheeldown(like up key down, direction down)
        /// </summary>
        WHEEL_DOWN,

        /// <summary>
        /// setting display
        /// </summary>
        SETTING,

        /// <summary>
        /// mouse position to panel center
        /// </summary>
        CENTER_MOVED,

        /// <summary>
        /// mouse move mode
        /// </summary>
        MOUSE_MOVED,
    }
}

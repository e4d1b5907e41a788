/*
 * Declares three enums: Side holds edge flags that combine bitwise (All is 15, all four edges),
 * while ModelState and ExtractProject each name one case at a time.
 */
using System;
using System.Windows;

namespace Lego.Retail.Lobby
{
    [Flags]
    public enum Side
    {
        Left = 1,
        Top = 2,
        Right = 4,
        Bottom = 8,
        All = Left | Top | Right | Bottom
    }
    
    public enum ModelState
    {
        Static,
        MouseEnter,
        MouseLeave,
        MouseOver,
        Idle,
        IdleLast,
        Action,
        transition,
        ActionLast
    }

    public enum ExtractProject
    {
        RecentProject,
        TemplateProject
    }
}

/*
 * Registry of enabled drag areas. It finds the area a released item lies over by comparing the 2D
 * distance between centres with the sum of both radii.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GMReloaded.UI
{
public class DragAreaManager : MonoSingleton<DragAreaManager>
{
    HashSet<DragAreaBase> areas = new HashSet<DragAreaBase>();

    public bool Register(DragAreaBase area)
    {
        return areas.Add(area);
    }

    public bool Unregister(DragAreaBase area)
    {
        return areas.Remove(area);
    }

    public DragAreaBase Intersects(DragItemBase item)
    {
        if(item == null) return null;

        DragAreaBase area = null;

        // If areas overlap, the last match in HashSet enumeration order wins, and that order is
        // unspecified. Destroyed entries are skipped. With radii 0.15 and 0.001, a match needs a
        // distance of at most 0.151.
        foreach(var a in areas)
        {
            if(a == null) continue;
            var dist = Vector2.Distance(a.position, item.position);
            if(dist <= (a.radius + item.radius))
                area = a;
        }

        return area;
    }
}
}

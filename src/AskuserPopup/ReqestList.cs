/*
 * Holds pending requests in arrival order, with at most 13 at a time, and the first entry is the
 * one on screen. First returns null on an empty list, and RemoveFirst does nothing there.
 */
using System.Collections.Generic;

using Tizen.Applications;
using Tizen.NUI;
using Tizen.NUI.BaseComponents;
using Tizen.NUI.Components;

namespace AskuserPopup;

internal class ReqestList
{
    public const int MAX_POPUP_NUM = 13;
    private List<RequestInfo> reqs;

    public ReqestList()
    {
        reqs = new List<RequestInfo>();
    }

    public void Add(RequestInfo req)
    {
        if (IsFull()) return;
        reqs.Add(req);
    }

    public RequestInfo First()
    {
        if (IsEmpty()) return null;
        return reqs[0];
    }

    public void RemoveFirst()
    {
        if (IsEmpty()) return;
        reqs.RemoveAt(0);
    }

    public bool IsFull()
    {
        return reqs.Count >= MAX_POPUP_NUM;
    }

    public bool IsEmpty()
    {
        return reqs.Count == 0;
    }
}

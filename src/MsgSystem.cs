/*
 * Static event hub. Handlers register under a key made from a MsgType and an event name, and
 * Broadcast calls each handler stored under the MsgType plus the message's type string. UIBase
 * registers its GoHandler this way in Awake and removes it in OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;
using SolraLio;

/// <summary>
/// 事件中心（广播消息）
/// </summary>
public class MsgSystem {
    //注册事件消息的字符串
    //key（事件类型+事件名）
    //value（广播事件后指定的函数方法）
    static Dictionary<string, List<System.Action<string, ALNOZOMsg>>> eventList = new Dictionary<string, List<System.Action<string, ALNOZOMsg>>>();

    /// <summary>
    /// 将指定的事件名和对应的方法存储到监听目录下
    /// </summary>
    /// <param name="e"></param>事件名
    /// <param name="handler"></param>对应的方法
    public static void AddEvent(MsgType type, string e, System.Action<string, ALNOZOMsg> handler)
    {
        // The key is the enum name joined to the event name, so UIMessage with UIMain gives
        // UIMessageUIMain, and pairs that join to the same text share one list. Adding the same
        // handler twice stores it twice, and it then runs twice per broadcast.
        if (!eventList.ContainsKey(type+e))
        {
            eventList[type+e] = new List<System.Action<string, ALNOZOMsg>>();
        }
        //将对应的方法存储到对应的事件中
        eventList[type+e].Add(handler);
    }


    /// <summary>
    ///移除指定的监听事件对应的对象（移除该事件对象并移除该事件对象的监听对象）
    /// </summary>
    /// <param name="e"></param>监听的事件名
    /// <param name="handler"></param>广播到对应对象
    public static void RemoveEvent(MsgType type, string e, System.Action<string, ALNOZOMsg> handler)
    {
        if (!eventList.ContainsKey(type+e))
        {
            return;
        }
        // List.Remove drops only the first matching handler. The key is deleted once its list is
        // empty, so a later AddEvent builds a fresh list.
        eventList[type+e].Remove(handler);
        if (eventList[type+e].Count == 0)
        {
            eventList.Remove(type+e);
        }
    }

    /// <summary>
    ///  广播时间事件
    /// </summary>
    /// <param name="e"></param>指定需要广播的事件名
    /// <param name="info"></param>创建广播的事件消息 
    public static void Broadcast(MsgType type, ALNOZOMsg info)
    {
        //遍历所有发送的消息事件
        if (eventList.ContainsKey(type+info.type))
        {
            //发送的事件队列
            List<System.Action<string, ALNOZOMsg>> msgList = eventList[type+info.type];
            //循环向监听队列中的每一个方法发送对应的广播消息
            for (int i = 0, max = msgList.Count; i < max; i++)
            {
                // Handlers receive the MsgType's name as the first argument. max is read once
                // before the loop, so handlers added during this broadcast are not reached in this
                // pass.
                msgList[i](type.ToString(), info);
            }
        }
    }
}

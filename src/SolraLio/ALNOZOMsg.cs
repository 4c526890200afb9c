/*
 * Message object sent through MsgSystem: type selects the listeners, data carries one payload and
 * datas a set. Neither constructor sets datas.
 */
using UnityEngine;
namespace SolraLio
{
    /// <summary>
    /// 事件消息（任何需要发送的数据都包装成该数据类型的对象，然后通过事件中心向订阅过该事件的对象广播消息）
    /// </summary>
    public class ALNOZOMsg
    {
        //广播的事件类型
        public string type;
        //发送的实体数据
        public object data;
        //发送的集合类型的数据
        public object[] datas;

        public ALNOZOMsg(string type)
        {
            this.type = type;
        }

        public ALNOZOMsg(string type, object data)
        {
            this.type = type;
            this.data = data;
        }
    }
}

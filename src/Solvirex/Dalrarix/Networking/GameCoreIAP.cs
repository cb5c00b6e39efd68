/*
 * Handles store requests: listing items, checking out and confirming a receipt. _initIAP, run from
 * Init, builds six converter actions. Each request method registers its success and failure pair
 * with NetCore for the matching ack ids and then sends the request, so the reply has an action
 * waiting. Each converter casts the network message, copies it into the matching Proto type and
 * raises the public event. When nothing is subscribed, it logs a warning and drops the reply.
 */
using NetProto;
using UnityEngine;

namespace Solvirex.Dalrarix.Networking
{
    partial class GameCore : Singleton<GameCore> , IIAP
    {
        public event System.Action<Proto.iap_checkout_succeed_info> IAPOnCheckoutSucceed;
        public event System.Action<Proto.ErrorInfo> IAPOnCheckoutFailed;
        public event System.Action<Proto.iap_confirm_succeed_info> IAPOnConfirmSucceed;
        public event System.Action<Proto.ErrorInfo> IAPOnConfirmFailed;
        public event System.Action<Proto.iap_store_list_info> IAPOnListSucceed;
        public event System.Action<Proto.ErrorInfo> IAPOnListFailed;

        /// <summary>
        /// These stay null until _initIAP runs, so the request methods should only be called after
        /// Init.
        /// </summary>
        System.Action<object> gotStoreListSucceedAction;
        System.Action<object> gotStoreListFailedAction;
        System.Action<object> gotStoreCheckoutSucceedAction;
        System.Action<object> gotStoreCheckoutFailedAction;
        System.Action<object> gotStoreConfirmSucceedAction;
        System.Action<object> gotStoreConfirmFailedAction;

        void _initIAP()
        {
            // Copies each store item field by field into a new array. The slots are written in
            // place, which relies on Proto.iap_store_item being a value type. A zero-length sku
            // list gives an empty array. Subscribers receive this copy, not the network object.
            gotStoreListSucceedAction = (object obj) =>
            {
                NetProto.Proto.iap_store_list_info info = (NetProto.Proto.iap_store_list_info)obj;
                if(IAPOnListSucceed!=null)
                {
                    Proto.iap_store_list_info ret;
                    ret = new Proto.iap_store_list_info();
                    ret.notice = info.notice;
                    // The copy keeps the reply's order and length. For example, three skus become
                    // ret.skus[0..2] with the same fields.
                    ret.skus = new Proto.iap_store_item[info.skus.Length];
                    for(int i=0;i<info.skus.Length;++i)
                    {
                        ret.skus[i].sku = info.skus[i].sku;
                        ret.skus[i].short_name = info.skus[i].short_name;
                        ret.skus[i].full_name = info.skus[i].full_name;
                        ret.skus[i].desc = info.skus[i].desc;
                        ret.skus[i].price = info.skus[i].price;
                        ret.skus[i].img = info.skus[i].img;
                    }

                    IAPOnListSucceed(ret);
                }
                else Debug.LogWarning("TODO:OnListSucceed");
            };
            // All three failure converters copy error_info's code and msg into a new
            // Proto.ErrorInfo.
            gotStoreListFailedAction = (object obj) =>
            {
                NetProto.Proto.error_info info = (NetProto.Proto.error_info)obj;
                if(IAPOnListFailed!=null)
                {
                    Proto.ErrorInfo ret;
                    ret = new Proto.ErrorInfo();
                    ret.code = info.code;
                    ret.msg = info.msg;
                    IAPOnListFailed(ret);
                }
                else Debug.LogWarning("TODO:OnListFailed");
            };
            // From the checkout ack, only the uuid is passed on to subscribers.
            gotStoreCheckoutSucceedAction = (object obj) =>
            {
                NetProto.Proto.iap_store_checkout_ack_info info = (NetProto.Proto.iap_store_checkout_ack_info)obj;
                if(IAPOnCheckoutSucceed!=null)
                {
                    Proto.iap_checkout_succeed_info ret;
                    ret = new Proto.iap_checkout_succeed_info();
                    ret.uuid = info.uuid;
                    IAPOnCheckoutSucceed(ret);
                }
                else Debug.LogWarning("TODO:OnCheckoutSucceed");
            };
            gotStoreCheckoutFailedAction = (object obj) =>
            {
                NetProto.Proto.error_info info = (NetProto.Proto.error_info)obj;
                if(IAPOnCheckoutFailed!=null)
                {
                    Proto.ErrorInfo ret;
                    ret = new Proto.ErrorInfo();
                    ret.code = info.code;
                    ret.msg = info.msg;
                    IAPOnCheckoutFailed(ret);
                }
                else Debug.LogWarning("TODO:OnCheckoutFailed");
            };
            // Passes the receipt from the confirm ack on to subscribers.
            gotStoreConfirmSucceedAction = (object obj) =>
            {
                NetProto.Proto.iap_store_confirm_ack_info info = (NetProto.Proto.iap_store_confirm_ack_info)obj;
                if(IAPOnConfirmSucceed!=null)
                {
                    Proto.iap_confirm_succeed_info ret;
                    ret = new Proto.iap_confirm_succeed_info();
                    ret.receipt = info.receipt;
                    IAPOnConfirmSucceed(ret);
                }
                else Debug.LogWarning("TODO:OnConfirmSucceed");
            };
            gotStoreConfirmFailedAction = (object obj) =>
            {
                NetProto.Proto.error_info info = (NetProto.Proto.error_info)obj;
                if(IAPOnConfirmFailed!=null)
                {
                    Proto.ErrorInfo ret;
                    ret = new Proto.ErrorInfo();
                    ret.code = info.code;
                    ret.msg = info.msg;
                    IAPOnConfirmFailed(ret);
                }
                else Debug.LogWarning("TODO:OnConfirmFailed");
            };
        }

        /// <summary>
        /// Registering before sending means either list outcome reaches its converter. The request
        /// body is empty.
        /// </summary>
        public void IAPGetListReq()
        {
            NetProto.Singleton<NetProto.NetCore>.Instance.RegisterAction(NetProto.Api.ENetMsgId.store_list_succeed_ack, gotStoreListSucceedAction);
            NetProto.Singleton<NetProto.NetCore>.Instance.RegisterAction(NetProto.Api.ENetMsgId.store_list_failed_ack, gotStoreListFailedAction);
            NetProto.Singleton<NetProto.NetCore>.Instance.Handle.StoreListReq(new NetProto.Proto.empty_data());
        }
        /// <summary>
        /// Sku, price and currency code are sent exactly as given, with no checks here. The outcome
        /// arrives through IAPOnCheckoutSucceed or IAPOnCheckoutFailed.
        /// </summary>
        public void IAPCheckout(string sku, string price, string currency_code)
        {
            NetProto.Proto.iap_store_checkout_req_info req = new NetProto.Proto.iap_store_checkout_req_info();
            req.sku = sku;
            req.price = price;
            req.currency_code = currency_code;
            NetProto.Singleton<NetProto.NetCore>.Instance.RegisterAction(NetProto.Api.ENetMsgId.store_checkout_succeed_ack, gotStoreCheckoutSucceedAction);
            NetProto.Singleton<NetProto.NetCore>.Instance.RegisterAction(NetProto.Api.ENetMsgId.store_checkout_failed_ack, gotStoreCheckoutFailedAction);
            NetProto.Singleton<NetProto.NetCore>.Instance.Handle.StoreCheckoutReq(req);
        }
        /// <summary>
        /// The JSON text is sent unchanged as the data field of a json_data request. The outcome
        /// comes back through the confirm events.
        /// </summary>
        public void IAPConfirm(string json)
        {
            NetProto.Proto.json_data req = new NetProto.Proto.json_data();
            req.data = json;
            NetProto.Singleton<NetProto.NetCore>.Instance.RegisterAction(NetProto.Api.ENetMsgId.store_confirm_succeed_ack, gotStoreConfirmSucceedAction);
            NetProto.Singleton<NetProto.NetCore>.Instance.RegisterAction(NetProto.Api.ENetMsgId.store_confirm_failed_ack, gotStoreConfirmFailedAction);
            NetProto.Singleton<NetProto.NetCore>.Instance.Handle.StoreConfirmReq(req);
        }
    }
}

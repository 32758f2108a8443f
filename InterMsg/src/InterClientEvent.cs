/*
 * Routes messages to whatever code has subscribed to them. A sender calls one of the Call_ methods
 * with a payload, and the method checks that the matching static Action<object> field holds at
 * least one delegate, then invokes it on the caller's thread. Most fields have one such wrapper,
 * and every field is static, starts as null and is shared by the whole process. Subscribers attach
 * with += and detach with -=, and a payload reaches only the handlers attached when the wrapper
 * reads the field. Dispatch is synchronous and follows subscription order, with no queue, buffer
 * or replay.
 */
using System;

namespace InterMsg
{
    /// <summary>
    /// Static hub with one Action&lt;object&gt; slot per message kind and one Call_ method per slot
    /// that passes the payload on. The slots are plain public static fields, not C# events. Any
    /// code can therefore invoke a slot directly or replace it with "=", and "=" drops every
    /// handler that was already subscribed. Subscribers should only ever use "+=" and "-=".
    /// </summary>
    public class InterClientEvent
    {
        /// <summary>
        /// The payload type is object for every slot, so the compiler cannot check what a sender
        /// passes against what a handler expects. Each handler has to cast, and a wrong cast fails
        /// inside the handler at run time rather than here.
        /// </summary>
        public static Action<object> INTER_ERROR;
        /// <summary>
        /// This field stays null until code subscribes, because static fields default to null.
        /// Call_AUTHENTICATED therefore does nothing before the first +=. It also does nothing
        /// after the last handler is removed with -=, which sets the field back to null.
        /// </summary>
        public static Action<object> INTER_AUTHENTICATED;
        /// <summary>
        /// Handlers run in the order they were added with +=. If A subscribes first and B second,
        /// Call_ENTER_GAME runs A and then B, and B starts only once A has returned.
        /// </summary>
        public static Action<object> INTER_ENTER_GAME;
        public static Action<object> INTER_LIST_CHARACTER;
        public static Action<object> INTER_CREATE_CHARACTER;
        public static Action<object> INTER_DELETE_CHARACTER;
        /// <summary>
        /// Adding the same handler twice with += puts it in the invocation list twice, so
        /// Call_CHARACTER_LOAD runs it twice per call. A single -= removes only one copy, the one
        /// added last.
        /// </summary>
        public static Action<object> INTER_CHARACTER_LOAD;
        /// <summary>
        /// The payload is typed object, so a value-type payload such as an int is boxed on the way
        /// in. A handler must unbox it to the exact type: (int)param works, while (long)param on a
        /// boxed int throws InvalidCastException.
        /// </summary>
        public static Action<object> INTER_MAP_ENTER;
        public static Action<object> INTER_MAP_LEAVE;
        public static Action<object> INTER_MAP_MEET;
        public static Action<object> INTER_MAP_BYE;
        /// <summary>
        /// A reference-type payload is not copied on its way through Call_MAP_CHAT, so every
        /// handler sees the same instance. A change one handler makes to its fields is visible to
        /// the handlers that run after it, and to the sender once the call returns.
        /// </summary>
        public static Action<object> INTER_MAP_CHAT;
        //walk
        public static Action<object> INTER_WALK;
        /// <summary>
        /// Fired by Call_INTER_SLOW_WALK and separate from PLAYER_SLOW_WALK. A handler on either of
        /// the two fields receives nothing that is sent through the other field's wrapper.
        /// </summary>
        public static Action<object> INTER_SLOW_WALK;
        /// <summary>
        /// Delegates here return void, so a handler cannot hand a result back through
        /// Call_WALK_RES. Any reply has to travel by changing the payload object or by calling
        /// another wrapper.
        /// </summary>
        public static Action<object> INTER_WALK_RES;
        public static Action<object> INTER_RUN;
        public static Action<object> INTER_RUN_RES;
        /// <summary>
        /// A handler can unsubscribe itself from inside a call. The wrapper invokes the delegate
        /// instance it read, and delegates are immutable, so a -= made during Call_INTER_TURN takes
        /// effect from the next call, and the later handlers in the current list still run.
        /// </summary>
        public static Action<object> INTER_TURN;

        public static Action<object> INTER_NPC_TALK;
        public static Action<object> INTER_NPC_TALKWINDOW;
        public static Action<object> INTER_PLAYER_TITLE;
        public static Action<object> INTER_NPC_NAME;
        public static Action<object> INTER_NPC_SHOP;

        /// <summary>
        /// An exception thrown by one INTER_ATTACK handler ends the walk through the invocation
        /// list. Handlers added after it do not run for that call, and the exception propagates out
        /// of Call_ATTACK to the code that sent the message.
        /// </summary>
        public static Action<object> INTER_ATTACK;
        public static Action<object> INTER_INJURY;
        /// <summary>
        /// A handler that is an instance method keeps its target object reachable through this
        /// static field until it is removed. An object that subscribed to INTER_DIE with += stays
        /// in memory and keeps receiving calls until it runs -= with the same method.
        /// </summary>
        public static Action<object> INTER_DIE;

        //Inventory
        public static Action<object> INTER_ITEM_CHANGE;
        /// <summary>
        /// Wrapped by Call_CONSIGN_ITEM_CHANGE, one of three consign wrappers, each of which
        /// invokes only its own field. A consign item change therefore reaches no INTER_ITEM_CHANGE
        /// handler unless the sender also calls Call_ITEM_CHANGE.
        /// </summary>
        public static Action<object> INTER_CONSIGN_ITEM_CHANGE;
        public static Action<object> INTER_CONSIGN_ITEM_STATUS_CHANGE;
        public static Action<object> INTER_CONSIGN_BUY_ITEM_CHANGE;
        /// <summary>
        /// A null payload is forwarded as it is, because the wrapper tests only the delegate. A
        /// handler that casts param to a class gets null and must check before using it, while
        /// unboxing null to a value type, as in (int)param, throws NullReferenceException.
        /// </summary>
        public static Action<object> INTER_PLAYER_CHANGE;

        // Skill
        public static Action<object> INTER_SKILL_CHANGE;
        public static Action<object> INTER_USE_SKILL;
        /// <summary>
        /// In a handler, writing param as SomeClass instead of a cast turns a payload of the wrong
        /// type into null rather than an exception. The handler then has to test for null itself,
        /// but it no longer stops the handlers after it.
        /// </summary>
        public static Action<object> INTER_RSE_SKILL;

        public static Action<object> INTER_ATTRIBUTE_CHANGE;
        /// <summary>
        /// Call_REBORNATTRIBUTE_CHANGE fires this field, and Call_NEW_REBORNATTRIBUTE_CHANGE fires
        /// INTER_NEW_REBORNATTRIBUTE_CHANGE, which is declared further down. A component that must
        /// see both kinds of change has to subscribe to both fields.
        /// </summary>
        public static Action<object> INTER_REBORNATTRIBUTE_CHANGE;       
        public static Action<object> INTER_GAMEMONEY_CHANGE;
        public static Action<object> INTER_NPC_BUY;

        /// <summary>
        /// A lambda attached with += cannot be removed by writing the same lambda again after -=.
        /// Each lambda expression compiles to its own method, so -= finds no match and the handler
        /// stays on INTER_HPMP_CHANGE. Keep the delegate in a variable if it must be detached
        /// later.
        /// </summary>
        public static Action<object> INTER_HPMP_CHANGE;
        public static Action<object> INTER_TASK_CHANGE;
        public static Action<object> INTER_EXP_CHANGE;
        public static Action<object> INTER_LEVEL_CHANGE;
        /// <summary>
        /// Call_FORCE_MOVE runs the handlers one after another on the calling thread. A slow
        /// handler delays every handler after it as well as the sender.
        /// </summary>
        public static Action<object> INTER_FORCE_MOVE;

        public static Action<object> INTER_LOAD_SHORTCUT;
        /// <summary>
        /// A handler can call another wrapper from inside this one, for example Call_LOAD_SHORTCUT
        /// from an INTER_LOAD_PLAYSETTING handler. The nested dispatch runs to completion before
        /// the outer handler continues.
        /// </summary>
        public static Action<object> INTER_LOAD_PLAYSETTING;      

        public static Action<object> INTER_GUILD_INFO;
        public static Action<object> INTER_LIST_GUILD;
        public static Action<object> INTER_GET_GUILD_INFO;
        public static Action<object> INTER_LIST_GUILD_MEMBER;
        public static Action<object> INTER_LIST_GUILD_ENEMY;
        public static Action<object> INTER_LIST_GUILD_FRIEND;

        public static Action<object> INTER_PRIVATE_CHAT;
        public static Action<object> INTER_GUILD_CHAT;
        /// <summary>
        /// Sends made from inside a handler recurse. If an INTER_HORN_CHAT handler calls
        /// Call_HORN_CHAT again, every handler runs again inside the first call, and without a stop
        /// condition in the handler this repeats until the stack overflows.
        /// </summary>
        public static Action<object> INTER_HORN_CHAT;       
        public static Action<object> INTER_GHOST_GUILD_INFO;

        public static Action<object> INTER_GHOST_MODE_NOTIFY;
        public static Action<object> INTER_ALERT_NOTIFY;
        public static Action<object> INTER_RELIVE_NOTIFY;
        public static Action<object> INTER_CHANGE_ATTACK_MODE_RES;
        public static Action<object> INTER_GROUP_INFO;

        /// <summary>
        /// Subscriber code refers to these fields by name. Renaming this field, or any other, means
        /// changing each += and -= site as well as the wrapper that invokes it, which here is
        /// Call_YOUKE_SESSIONID.
        /// </summary>
        public static Action<object> INTER_YOUKE_SESSIONID;
        public static Action<object> INTER_MAP_CONN;
        public static Action<object> INTER_MAP_SAFEAREA;
        public static Action<object> INTER_TASK_DESP;
        public static Action<object> INTER_NPC_SHOW_FLAGS;        
        /// <summary>
        /// Within this class only Call_INFO_PLAYER fires this field. Because the field is public,
        /// outside code can also invoke it directly, and a direct call does not pass through the
        /// wrapper's null guard.
        /// </summary>
        public static Action<object> INTER_INFO_PLAYER;

        public static Action<object> INTER_JOIN_GROUP_TO_LEADER;              
        public static Action<object> INTER_INVITE_GROUP_TO_MEMBER;
        public static Action<object> INTER_GROUP_INFO_CHANGE;
        public static Action<object> INTER_GROUP_STATE;
        /// <summary>
        /// Subscription order decides handler order here as well. A component that must act after
        /// another has to be attached after it, because the wrapper offers no priority.
        /// </summary>
        public static Action<object> INTER_FIND_ROAD_GOTO;

        public static Action<object> INTER_GROUP_CHAT;
        public static Action<object> INTER_NORMAL_CHAT;
        /// <summary>
        /// The wrapper returns nothing and reports neither how many handlers ran nor whether any
        /// ran. A sender of Call_RES_USE_SKILL cannot tell a handled message from one that reached
        /// no handler.
        /// </summary>
        public static Action<object> INTER_RES_USE_SKILL;
        public static Action<object> INTER_TRADE_INVITE;
        public static Action<object> INTER_TRADE_INFO;

        /// <summary>
        /// The sender decides that a movement reply is late. Call_MOVE_RES_TIME_OUT only forwards
        /// what it is given and keeps no timer or state of its own.
        /// </summary>
        public static Action<object> INTER_MOVE_RES_TIME_OUT;
        public static Action<object> INTER_PKSTATE_CHANGE;
        public static Action<object> INTER_MONSTER_ADD_INFO;
        public static Action<object> INTER_ITEM_TALK;
        /// <summary>
        /// No field in this class records the last payload, so a status change sent before a
        /// handler subscribes cannot be read back later. A late subscriber has to wait for the next
        /// Call_STATUS_CHANGE.
        /// </summary>
        public static Action<object> INTER_STATUS_CHANGE;

        public static Action<object> INTER_COUNT_DOWN;
        public static Action<object> INTER_FB_COUNT_DOWN;
        public static Action<object> INTER_ENABLE_WINDOW;
        public static Action<object> INTER_PLAY_EFFECT;
        /// <summary>
        /// This is a separate slot from INTER_USE_SKILL and INTER_RES_USE_SKILL, and none of their
        /// handlers run for it. Its wrapper is Call_UseSkill_Ex, in mixed case rather than the
        /// field's upper-case suffix.
        /// </summary>
        public static Action<object> INTER_USESKILL_EX;

        public static Action<object> INTER_PLAYER_ADD_INFO;
        public static Action<object> INTER_WORLD_CHAT;
        /// <summary>
        /// When several components attach to INTER_SESSION_CLOSED, one Call_SESSION_CLOSED runs all
        /// of their handlers in a single pass, in subscription order.
        /// </summary>
        public static Action<object> INTER_SESSION_CLOSED;        
        public static Action<object> INTER_WAR_INFO;

        public static Action<object> INTER_SLOT_ADD;
        public static Action<object> INTER_RES_MERGE_STEEL;
        public static Action<object> INTER_RES_UPGRADE_EQUIP;
        public static Action<object> INTER_RES_EQUIP_CLEAN;
        public static Action<object> INTER_NAME_ADD;
        public static Action<object> INTER_NOTIFY_GUI_SHOW_TAG;

        public static Action<object> INTER_SET_MODEL;
        public static Action<object> INTER_CHINA_LIMIT_LV;
        public static Action<object> INTER_SIGN_TIME;
        public static Action<object> INTER_MONSTER_CHAT;

        public static Action<object> INTER_UPDATE_TICKET;
        public static Action<object> INTER_MAP_OPTION;
        public static Action<object> INTER_TEAM_INFO;
        public static Action<object> INTER_PLAYER_TALK;

        public static Action<object> INTER_CHART_INFO;
        public static Action<object> INTER_CONSIGN_BUY_INFO;
        public static Action<object> INTER_RES_INFO_ITEM_EXCHANGE;
        public static Action<object> INTER_RES_ITEM_EXCHANGE;
        public static Action<object> INTER_PROSPERITY_CHANGE;

        public static Action<object> INTER_NOTIFY_ITEM_DESP;
        public static Action<object> INTER_RES_MAP_CHAT;
        public static Action<object> INTER_RES_NORMAL_CHAT;
        public static Action<object> INTER_RES_WORLD_CHAT;
        /// <summary>
        /// The blank-line groups of fields are layout only. Declaration order has no effect on
        /// dispatch, because each wrapper refers to its field by name.
        /// </summary>
        public static Action<object> INTER_RES_UPGRADE_NOGOLD;

        public static Action<object> INTER_RES_PRIVATE_CHAT;
        public static Action<object> INTER_RES_GROUP_CHAT;
        public static Action<object> INTER_RES_GUILD_CHAT;
        public static Action<object> INTER_RES_HORN_CHAT;
        public static Action<object> INTER_NOTIFY_GUI_OPEN_PANEL;

        public static Action<object> INTER_RES_FRIEND_FRESH;
        public static Action<object> INTER_BLACK_BOARD_NOTIFY;
        public static Action<object> INTER_RES_EXCHANGE_UPGRADE;
        public static Action<object> INTER_RES_RERANDADD;
        /// <summary>
        /// -= matches on both method and target. Removing a handler bound to one instance leaves
        /// the same method bound to another instance attached to INTER_RES_CLEAN.
        /// </summary>
        public static Action<object> INTER_RES_CLEAN;

        public static Action<object> INTER_RES_PROTECT_ITEM;
        public static Action<object> INTER_NOTIFY_HIGH_FOCUS;
        public static Action<object> INTER_GUI_SHOW_MERGE_EQUIP;
        public static Action<object> INTER_NOTIFY_LIST_TALK_LIST;
        public static Action<object> INTER_NOTIFY_LIST_TALK_CONTENT;

        public static Action<object> INTER_NOTIFY_LIST_TALK_TITLE;
        public static Action<object> INTER_NOTIFY_ACHIEVE_DONE;
        public static Action<object> INTER_NOTIFY_VIP_INFO;
        public static Action<object> INTER_NOTIFY_IF_VIP;
        public static Action<object> INTER_NOTIFY_VIPDRAW_STATUS;

        public static Action<object> INTER_NOTIFY_HAVE_VIP_PROPS;
        public static Action<object> INTER_NOTIFY_ONEWORLD_DIRECTFLY;
        public static Action<object> INTER_NOTIFY_SHOW_ICON;
        public static Action<object> INTER_NOTIFY_ITEM_STRONG_INFO;
        public static Action<object> INTER_NOTIFY_GEM_FUSION_INFO;

        public static Action<object> INTER_NOTIFY_SHOW_GIFT_LIST;
        public static Action<object> INTER_NOTIFY_TREASURE_FIND_NEWS;
        public static Action<object> INTER_NOTIFY_TREASURE_DEPOT_UPDATE;
        public static Action<object> INTER_NOTIFY_SLAVE_DIE;
        /// <summary>
        /// A static method subscribed here has no target object. It stays attached for the life of
        /// the process unless it is removed with -= using the same method.
        /// </summary>
        public static Action<object> INTER_NOTIFY_AUTO_FIGHT;

        public static Action<object> INTER_NOTIFY_VIP_CHANGE;
        public static Action<object> INTER_NOTIFY_EQUIP_CHANGE;
        public static Action<object> INTER_NOTIFY_ACH_COUNT;
        public static Action<object> INTER_NOTIFY_EQUIP_RES;
        /// <summary>
        /// Last of the INTER_NOTIFY_ group before the locally raised PLAYER_ slots. It is fired by
        /// Call_NOTIFY_WASH_RES.
        /// </summary>
        public static Action<object> INTER_NOTIFY_WASH_RES;


        /// <summary>
        /// Local movement notifications, kept apart from the INTER_ movement slots so that handlers
        /// for the controlled character and for server messages can be subscribed independently.
        /// </summary>
        public static Action<object> PLAYER_TURN;
        /// <summary>
        /// PLAYER_WALK, PLAYER_SLOW_WALK and PLAYER_RUN each have their own wrapper further down,
        /// and a sender chooses the slot by movement kind. A handler interested in every movement
        /// kind has to subscribe to each of these fields.
        /// </summary>
        public static Action<object> PLAYER_WALK;
        public static Action<object> PLAYER_SLOW_WALK;
        public static Action<object> PLAYER_RUN;
        /// <summary>
        /// The intermediate and final follow callbacks are separate fields. Subscribing only to
        /// PLAYER_FOLLOW_END misses the halfway signal, and subscribing only to
        /// PLAYER_FOLLOW_END_HALF misses the arrival.
        /// </summary>
        public static Action<object> PLAYER_FOLLOW_END_HALF;

        public static Action<object> PLAYER_FOLLOW_END;
        public static Action<object> PLAYER_TURNTO_END;
        /// <summary>
        /// PLAYER_GOTO_END and PLAYER_FOLLOW_END are separate completion signals. A goto completion
        /// sent through Call_PLAYER_GOTO_END reaches no follow handler, and a follow completion
        /// reaches no goto handler.
        /// </summary>
        public static Action<object> PLAYER_GOTO_END;

        /// <summary>
        /// Map loading slots. MAP_LOAD_PROCESS carries progress while loading runs and
        /// MAP_LOAD_COMPLATE signals the end. The spelling COMPLATE is part of the field name, and
        /// subscribers must use it as written.
        /// </summary>
        public static Action<object> MAP_LOAD_PROCESS;
        /// <summary>
        /// Like the PLAYER_ slots, the two map loading fields have no INTER_ prefix. Their wrappers
        /// take the field name directly after Call_.
        /// </summary>
        public static Action<object> MAP_LOAD_COMPLATE;

        public static Action<object> INTER_NOTIFY_REARM_RESULT;
        public static Action<object> INTER_NOTIFY_REARM_FINISHED_CONFIRM;
        public static Action<object> INTER_HUNTLIFE_INFO;
        public static Action<object> INTER_HUNTLIFE_ADD_ATTRINFO;
        /// <summary>
        /// Each of the three HUNTLIFE slots has its own wrapper further down, and no wrapper calls
        /// another. The order in which they fire is set entirely by the sender.
        /// </summary>
        public static Action<object> INTER_HUNTLIFE_SUC;


        public static Action<object> INTER_RES_ACH_RES;
        public static Action<object> INTER_RES_GEM_STONE_FUSION;
        public static Action<object> INTER_RES_GEM_STONE_INLAY;
        public static Action<object> INTER_RES_SCREEN_COUNT_DOWN;
        public static Action<object> INTER_RES_DISPOSE_FLAG;

        public static Action<object> INTER_NOTIFY_FRIEND_CHANGE;
        public static Action<object> INTER_NOTIFY_CONNECT;
        /// <summary>
        /// Connect and disconnect are separate fields, so a component that tracks connection state
        /// needs handlers on both. Nothing is stored here, so it knows only the calls it saw while
        /// subscribed.
        /// </summary>
        public static Action<object> INTER_NOTIFY_DISCONNECT;
        public static Action<object> INTER_NOTIFY_GUILD_SHOP;
        public static Action<object> INTER_NOTIFY_REFRESH_GUILD_SHOP;

        public static Action<object> INTER_NOTIFY_GUILD_SHOP_UPDATE;
        public static Action<object> INTER_NOTIFY_FAST_STRENGTHEN;
        public static Action<object> INTER_NOTIFY_NEW_FUNCTION;
        public static Action<object> INTER_NOTIFY_ACTIVITY_LEVEL;
        /// <summary>
        /// Each SECRET_ field holds its own invocation list. A -= on one of them leaves a handler
        /// attached to the others untouched.
        /// </summary>
        public static Action<object> INTER_NOTIFY_SECRET_PARAM;

        public static Action<object> INTER_NOTIFY_SECRET_RESULT;
        public static Action<object> INTER_NOTIFY_SECRET_TYPE;
        public static Action<object> INTER_NOTIFY_GUILD_LEVEL;
        public static Action<object> INTER_NOTIFY_EVERY_DAY_WINDOWID;
        public static Action<object> INTER_NOTIFY_MAIN_PLAYER_POSITION;

        public static Action<object> INTER_NOTIFY_NEW_MAIL;
        public static Action<object> INTER_NOTIFY_DELETE_MESSAGES;
        public static Action<object> INTER_NOTIFY_MAIL;
        public static Action<object> INTER_NOTIFY_MAIL_TITLE;
        /// <summary>
        /// The mail fields are separate, so a handler on one of them sees none of the payloads sent
        /// to the others. A handler that needs several of them must gather the payloads across
        /// separate calls itself.
        /// </summary>
        public static Action<object> INTER_NOTIFY_MAIL_DATA;

        public static Action<object> INTER_NOTIFY_MAIL_ITEM;
        public static Action<object> INTER_NOTIFY_TEAM;
        public static Action<object> INTER_NOTIFY_MOUNT_DESP;
        public static Action<object> INTER_NOTIFY_OPERATOR_MOUNT;
        /// <summary>
        /// A handler on INTER_NOTIFY_MOUNT_CHANGE does not run for payloads sent through
        /// Call_NOTIFY_MOUNT_DESP or Call_NOTIFY_OPERATOR_MOUNT, which go to their own fields.
        /// </summary>
        public static Action<object> INTER_NOTIFY_MOUNT_CHANGE;

        public static Action<object> INTER_NEW_REBORNATTRIBUTE_CHANGE;

        /// <summary>
        /// Every Call_ method follows the same rule: with no handler subscribed the field is null,
        /// and the call returns without doing anything. Invoking a null Action would throw
        /// NullReferenceException, so the check must stay.
        /// </summary>
        public static void Call_NOTIFY_DISCONNECT(System.Object param)
        {
            if (null != INTER_NOTIFY_DISCONNECT)
                INTER_NOTIFY_DISCONNECT(param);
        }
        /// <summary>
        /// Same pattern as Call_NOTIFY_DISCONNECT. Nothing is dispatched when no handler is
        /// subscribed.
        /// </summary>
        public static void Call_NOTIFY_CONNECT(System.Object param)
        {
            // The wrapper neither checks nor records the payload. A second Call_NOTIFY_CONNECT
            // with no disconnect in between reaches the handlers again just like the first.
            if (null != INTER_NOTIFY_CONNECT)
                INTER_NOTIFY_CONNECT(param);
        }
        /// <summary>
        /// With no subscriber at the moment this is called, the notification is dropped, not
        /// queued. Handlers that must see it have to be subscribed before the message arrives.
        /// </summary>
        public static void Call_AUTHENTICATED(System.Object param)
        {
            // Handlers attached by code running inside an INTER_AUTHENTICATED handler do not see
            // the current call. The invocation list being run was fixed when the field was read.
            if (null != INTER_AUTHENTICATED)
                INTER_AUTHENTICATED(param);
        }

        /// <summary>
        /// Errors are dropped silently when nothing subscribes to INTER_ERROR. The caller gets no
        /// signal that no handler ran.
        /// </summary>
        public static void Call_ERROR(System.Object param)
        {
            // An exception thrown by an error handler propagates out of Call_ERROR to its caller.
            // Code that reports errors through this wrapper must be ready for the report itself to
            // throw.
            if (null != INTER_ERROR)
                INTER_ERROR(param);
        }

        /// <summary>
        /// Dropped, not queued, when no handler is subscribed, so subscribe before entering the
        /// game.
        /// </summary>
        public static void Call_ENTER_GAME(System.Object param)
        {
            // An INTER_ENTER_GAME handler may attach further handlers to other slots. Those
            // handlers receive only wrapper calls made after they are attached, never the current
            // one.
            if (null != INTER_ENTER_GAME)
                INTER_ENTER_GAME(param);
        }
        public static void Call_LIST_CHARACTER(System.Object param)
        {
            if (null != INTER_LIST_CHARACTER)
                INTER_LIST_CHARACTER(param);
        }
        public static void Call_CREATE_CHARACTER(System.Object param)
        {
            if (null != INTER_CREATE_CHARACTER)
                INTER_CREATE_CHARACTER(param);
        }
        public static void Call_DELETE_CHARACTER(System.Object param)
        {
            if (null != INTER_DELETE_CHARACTER)
                INTER_DELETE_CHARACTER(param);
        }
        public static void Call_CHARACTER_LOAD(System.Object param)
        {
            if (null != INTER_CHARACTER_LOAD)
                INTER_CHARACTER_LOAD(param);
        }
        /// <summary>
        /// Fires a single slot. Handlers for map entry and for map loading (MAP_LOAD_*) are
        /// separate and are not chained here.
        /// </summary>
        public static void Call_MAP_ENTER(System.Object param)
        {
            // The map entry, leave, meet and bye wrappers share no state, and each reaches only
            // its own field's handlers. Any pairing of an enter with a leave has to be kept by the
            // handlers.
            if (null != INTER_MAP_ENTER)
                INTER_MAP_ENTER(param);
        }
        public static void Call_MAP_LEAVE(System.Object param)
        {
            if (null != INTER_MAP_LEAVE)
                INTER_MAP_LEAVE(param);
        }
        public static void Call_MAP_MEET(System.Object param)
        {
            if (null != INTER_MAP_MEET)
                INTER_MAP_MEET(param);
        }
        public static void Call_MAP_BYE(System.Object param)
        {
            if (null != INTER_MAP_BYE)
                INTER_MAP_BYE(param);
        }
        public static void Call_MAP_CHAT(System.Object param)
        {
            if (null != INTER_MAP_CHAT)
                INTER_MAP_CHAT(param);
        }
        
        /// <summary>
        /// The Call_INTER_ prefix is kept here and on Call_INTER_SLOW_WALK and Call_INTER_TURN,
        /// while most other wrappers drop it. Search by the field name rather than the method
        /// prefix when tracing a slot.
        /// </summary>
        public static void Call_INTER_WALK(System.Object param)
        {
            // This guard tests INTER_WALK only. A walk message sent through Call_INTER_WALK never
            // reaches handlers attached to the local PLAYER_WALK slot.
            if (null != INTER_WALK)
                INTER_WALK(param);
        }

        public static void Call_INTER_SLOW_WALK(System.Object param)
        {
            if (null != INTER_SLOW_WALK)
                INTER_SLOW_WALK(param);
        }
        /// <summary>
        /// Passes the payload to INTER_WALK_RES, which is distinct from INTER_WALK. The two slots
        /// are never invoked together by this method.
        /// </summary>
        public static void Call_WALK_RES(System.Object param)
        {
            // The response slots have the same shape: the sender passes what it received, and the
            // wrapper forwards it without looking inside.
            if (null != INTER_WALK_RES)
                INTER_WALK_RES(param);
        }
        public static void Call_RUN(System.Object param)
        {
            if (null != INTER_RUN)
                INTER_RUN(param);
        }
        public static void Call_RUN_RES(System.Object param)
        {
            if (null != INTER_RUN_RES)
                INTER_RUN_RES(param);
        }
        public static void Call_INTER_TURN(System.Object param)
        {
            // INTER_TURN and the local PLAYER_TURNTO_END slot are unrelated, and a call here runs
            // none of the PLAYER_TURNTO_END handlers.
            if (null != INTER_TURN)
                INTER_TURN(param);
        }
       
        public static void Call_NPC_TALK(System.Object param)
        {
            if (null != INTER_NPC_TALK)
                INTER_NPC_TALK(param);
        }

        public static void Call_NPC_TALKWINDOW(System.Object param)
        {
            if (null != INTER_NPC_TALKWINDOW)
                INTER_NPC_TALKWINDOW(param);
        }
        public static void Call_PLAYER_TITLE(System.Object param)
        {
            if (null != INTER_PLAYER_TITLE)
                INTER_PLAYER_TITLE(param);
        }
        public static void Call_NPC_NAME(System.Object param)
        {
            if (null != INTER_NPC_NAME)
                INTER_NPC_NAME(param);
        }
        public static void Call_NPC_SHOP(System.Object param)
        {
            if (null != INTER_NPC_SHOP)
                INTER_NPC_SHOP(param);
        }
        public static void Call_ATTACK(System.Object param)
        {
            if (null != INTER_ATTACK)
                INTER_ATTACK(param);
        }
        public static void Call_INJURY(System.Object param)
        {
            if (null != INTER_INJURY)
                INTER_INJURY(param);
        }
        public static void Call_DIE(System.Object param)
        {
            if (null != INTER_DIE)
                INTER_DIE(param);
        }
        /// <summary>
        /// Inventory change dispatch. Several UI parts may subscribe, so one throwing handler stops
        /// the rest, as noted on the class.
        /// </summary>
        public static void Call_ITEM_CHANGE(System.Object param)
        {
            // If an INTER_ITEM_CHANGE handler throws, the exception leaves Call_ITEM_CHANGE and
            // reaches the sender. A try/catch at the sender keeps the sender running, but the
            // handlers after the throwing one still do not run for that call.
            if (null != INTER_ITEM_CHANGE)
                INTER_ITEM_CHANGE(param);
        }


        /// <summary>
        /// These consign wrappers take object rather than System.Object. Both names refer to the
        /// same type, so callers see no difference.
        /// </summary>
        public static void Call_CONSIGN_ITEM_CHANGE(object param)
        {
            if (null != INTER_CONSIGN_ITEM_CHANGE)
                INTER_CONSIGN_ITEM_CHANGE(param);
        }

        public static void Call_CONSIGN_ITEM_STATUS_CHANGE(object param)
        {
            if (null != INTER_CONSIGN_ITEM_STATUS_CHANGE)
                INTER_CONSIGN_ITEM_STATUS_CHANGE(param);
        }

        public static void Call_CONSIGN_BUY_ITEM_CHANGE(object param)
        {
            if (null != INTER_CONSIGN_BUY_ITEM_CHANGE)
                INTER_CONSIGN_BUY_ITEM_CHANGE(param);
        }

        public static void Call_PLAYER_CHANGE(System.Object param)
        {
            if (null != INTER_PLAYER_CHANGE)
                INTER_PLAYER_CHANGE(param);
        }
        public static void Call_SKILL_CHANGE(System.Object param)
        {
            if (null != INTER_SKILL_CHANGE)
                INTER_SKILL_CHANGE(param);
        }
        public static void Call_USE_SKILL(System.Object param)
        {
            if (null != INTER_USE_SKILL)
                INTER_USE_SKILL(param);
        }
        /// <summary>
        /// Forwards to INTER_RSE_SKILL, which is a different slot from INTER_RES_USE_SKILL and
        /// INTER_USE_SKILL. Keep the names exact when subscribing.
        /// </summary>
        public static void Call_RSE_SKILL(System.Object param)
        {
            if (null != INTER_RSE_SKILL)
                INTER_RSE_SKILL(param);
        }
        public static void Call_ATTRIBUTE_CHANGE(System.Object param)
        {
            if (null != INTER_ATTRIBUTE_CHANGE)
                INTER_ATTRIBUTE_CHANGE(param);
        }
        public static void Call_REBORNATTRIBUTE_CHANGE(System.Object param)
        {
            if (null != INTER_REBORNATTRIBUTE_CHANGE)
                INTER_REBORNATTRIBUTE_CHANGE(param);
        }        
        public static void Call_GAMEMONEY_CHANGE(System.Object param)
        {
            if (null != INTER_GAMEMONEY_CHANGE)
                INTER_GAMEMONEY_CHANGE(param);
        }
        public static void Call_NPC_BUY(System.Object param)
        {
            if (null != INTER_NPC_BUY)
                INTER_NPC_BUY(param);
        }
        public static void Call_HPMP_CHANGE(System.Object param)
        {
            if (null != INTER_HPMP_CHANGE)
                INTER_HPMP_CHANGE(param);
        }
        public static void Call_TASK_CHANGE(System.Object param)
        {
            if (null != INTER_TASK_CHANGE)
                INTER_TASK_CHANGE(param);
        }
        public static void Call_EXP_CHANGE(System.Object param)
        {
            if (null != INTER_EXP_CHANGE)
                INTER_EXP_CHANGE(param);
        }
        public static void Call_LEVEL_CHANGE(System.Object param)
        {
            if (null != INTER_LEVEL_CHANGE)
                INTER_LEVEL_CHANGE(param);
        }
        /// <summary>
        /// Forced position change. It runs synchronously, so handlers see it before the caller's
        /// next statement.
        /// </summary>
        public static void Call_FORCE_MOVE(System.Object param)
        {
            // A forced move reaches only INTER_FORCE_MOVE handlers. A local slot such as
            // PLAYER_GOTO_END fires only if a handler or the sender calls its wrapper.
            if (null != INTER_FORCE_MOVE)
                INTER_FORCE_MOVE(param);
        }
        public static void Call_LOAD_SHORTCUT(System.Object param)
        {
            if (null != INTER_LOAD_SHORTCUT)
                INTER_LOAD_SHORTCUT(param);
        }
        public static void Call_LOAD_PLAYSETTING(System.Object param)
        {
            if (null != INTER_LOAD_PLAYSETTING)
                INTER_LOAD_PLAYSETTING(param);
        }
        public static void Call_GUILD_INFO(System.Object param)
        {
            if (null != INTER_GUILD_INFO)
                INTER_GUILD_INFO(param);
        }
        public static void Call_LIST_GUILD(System.Object param)
        {
            if (null != INTER_LIST_GUILD)
                INTER_LIST_GUILD(param);
        }
        public static void Call_GET_GUILD_INFO(System.Object param)
        {
            if (null != INTER_GET_GUILD_INFO)
                INTER_GET_GUILD_INFO(param);
        }
        public static void Call_LIST_GUILD_MEMBER(System.Object param)
        {
            if (null != INTER_LIST_GUILD_MEMBER)
                INTER_LIST_GUILD_MEMBER(param);
        }
        public static void Call_LIST_GUILD_ENEMY(System.Object param)
        {
            if (null != INTER_LIST_GUILD_ENEMY)
                INTER_LIST_GUILD_ENEMY(param);
        }
        public static void Call_LIST_GUILD_FRIEND(System.Object param)
        {
            if (null != INTER_LIST_GUILD_FRIEND)
                INTER_LIST_GUILD_FRIEND(param);
        }
        public static void Call_PRIVATE_CHAT(System.Object param)
        {
            // Private chat has two fields: this one, and INTER_RES_PRIVATE_CHAT, which
            // Call_RES_PRIVATE_CHAT fires. A view that needs both kinds of payload subscribes to
            // both.
            if (null != INTER_PRIVATE_CHAT)
                INTER_PRIVATE_CHAT(param);
        }
        public static void Call_GUILD_CHAT(System.Object param)
        {
            if (null != INTER_GUILD_CHAT)
                INTER_GUILD_CHAT(param);
        }
        public static void Call_HORN_CHAT(System.Object param)
        {
            if (null != INTER_HORN_CHAT)
                INTER_HORN_CHAT(param);
        }        
        public static void Call_GHOST_GUILD_INFO(System.Object param)
        {
            if (null != INTER_GHOST_GUILD_INFO)
                INTER_GHOST_GUILD_INFO(param);
        }
        public static void Call_GHOST_MODE_NOTIFY(System.Object param)
        {
            if (null != INTER_GHOST_MODE_NOTIFY)
                INTER_GHOST_MODE_NOTIFY(param);
        }
        public static void Call_ALERT_NOTIFY(System.Object param)
        {
            if (null != INTER_ALERT_NOTIFY)
                INTER_ALERT_NOTIFY(param);
        }
        public static void Call_RELIVE_NOTIFY(System.Object param)
        {
            if (null != INTER_RELIVE_NOTIFY)
                INTER_RELIVE_NOTIFY(param);
        }
        public static void Call_CHANGE_ATTACK_MODE_RES(System.Object param)
        {
            if (null != INTER_CHANGE_ATTACK_MODE_RES)
                INTER_CHANGE_ATTACK_MODE_RES(param);
        }
        public static void Call_GROUP_INFO(System.Object param)
        {
            if (null != INTER_GROUP_INFO)
                INTER_GROUP_INFO(param);
        }
        public static void Call_YOUKE_SESSIONID(System.Object param)
        {
            // The payload arrives typed object, and handlers must cast it back to whatever type
            // the sender used. A type mismatch surfaces only when a handler casts, not when the
            // payload is sent.
            if (null != INTER_YOUKE_SESSIONID)
                INTER_YOUKE_SESSIONID(param);
        }
        public static void Call_MAP_CONN(System.Object param)
        {
            if (null != INTER_MAP_CONN)
                INTER_MAP_CONN(param);
        }
        public static void Call_MAP_SAFEAREA(System.Object param)
        {
            if (null != INTER_MAP_SAFEAREA)
                INTER_MAP_SAFEAREA(param);
        }
        public static void Call_TASK_DESP(System.Object param)
        {
            if (null != INTER_TASK_DESP)
                INTER_TASK_DESP(param);
        }
        public static void Call_NPC_SHOW_FLAGS(System.Object param)
        {
            if (null != INTER_NPC_SHOW_FLAGS)
                INTER_NPC_SHOW_FLAGS(param);
        }       
        public static void Call_INFO_PLAYER(System.Object param)
        {
            if (null != INTER_INFO_PLAYER)
                INTER_INFO_PLAYER(param);
        }
        public static void Call_JOIN_GROUP_TO_LEADER(System.Object param)
        {
            if (null != INTER_JOIN_GROUP_TO_LEADER)
                INTER_JOIN_GROUP_TO_LEADER(param);
        }       
        
        public static void Call_INVITE_GROUP_TO_MEMBER(System.Object param)
        {
            if (null != INTER_INVITE_GROUP_TO_MEMBER)
                INTER_INVITE_GROUP_TO_MEMBER(param);
        }
        public static void Call_GROUP_INFO_CHANGE(System.Object param)
        {
            if (null != INTER_GROUP_INFO_CHANGE)
                INTER_GROUP_INFO_CHANGE(param);
        }
        public static void Call_GROUP_STATE(System.Object param)
        {
            if (null != INTER_GROUP_STATE)
                INTER_GROUP_STATE(param);
        }
        public static void Call_FIND_ROAD_GOTO(System.Object param)
        {
            if (null != INTER_FIND_ROAD_GOTO)
                INTER_FIND_ROAD_GOTO(param);
        }
        public static void Call_GROUP_CHAT(System.Object param)
        {
            if (null != INTER_GROUP_CHAT)
                INTER_GROUP_CHAT(param);
        }
        public static void Call_NORMAL_CHAT(System.Object param)
        {
            // The chat wrappers are separate entry points, and nothing here routes one chat kind
            // into another slot.
            if (null != INTER_NORMAL_CHAT)
                INTER_NORMAL_CHAT(param);
        }
        /// <summary>
        /// Dispatches INTER_RES_USE_SKILL. This is a separate slot from INTER_USE_SKILL and
        /// INTER_RSE_SKILL, each with its own subscribers.
        /// </summary>
        public static void Call_RES_USE_SKILL(System.Object param)
        {
            if (null != INTER_RES_USE_SKILL)
                INTER_RES_USE_SKILL(param);
        }
        public static void Call_TRADE_INVITE(System.Object param)
        {
            if (null != INTER_TRADE_INVITE)
                INTER_TRADE_INVITE(param);
        }
        public static void Call_TRADE_INFO(System.Object param)
        {
            if (null != INTER_TRADE_INFO)
                INTER_TRADE_INFO(param);
        }
        /// <summary>
        /// Raised for a movement response timeout. Like the other wrappers, it does nothing when no
        /// handler is subscribed.
        /// </summary>
        public static void Call_MOVE_RES_TIME_OUT(System.Object param)
        {
            if (null != INTER_MOVE_RES_TIME_OUT)
                INTER_MOVE_RES_TIME_OUT(param);
        }
        public static void Call_PKSTATE_CHANGE(System.Object param)
        {
            if (null != INTER_PKSTATE_CHANGE)
                INTER_PKSTATE_CHANGE(param);
        }
        public static void Call_MONSTER_ADD_INFO(System.Object param)
        {
            if (null != INTER_MONSTER_ADD_INFO)
                INTER_MONSTER_ADD_INFO(param);
        }
        public static void Call_ITEM_TALK(System.Object param)
        {
            if (null != INTER_ITEM_TALK)
                INTER_ITEM_TALK(param);
        }
        public static void Call_STATUS_CHANGE(System.Object param)
        {
            if (null != INTER_STATUS_CHANGE)
                INTER_STATUS_CHANGE(param);
        }
        public static void Call_COUNT_DOWN(System.Object param)
        {
            if (null != INTER_COUNT_DOWN)
                INTER_COUNT_DOWN(param);
        }
        public static void Call_FB_COUNT_DOWN(System.Object param)
        {
            if (null != INTER_FB_COUNT_DOWN)
                INTER_FB_COUNT_DOWN(param);
        }
        public static void Call_ENABLE_WINDOW(System.Object param)
        {
            if (null != INTER_ENABLE_WINDOW)
                INTER_ENABLE_WINDOW(param);
        }
        
        public static void Call_PLAY_EFFECT(System.Object param)
        {
            if (null != INTER_PLAY_EFFECT)
                INTER_PLAY_EFFECT(param);
        }
        //INTER_USESKILL_EX
        public static void Call_UseSkill_Ex(System.Object param)
        {
            // The method is named Call_UseSkill_Ex while its field is INTER_USESKILL_EX. A
            // case-sensitive search for Call_USESKILL_EX finds nothing, so search for the field
            // name instead.
            if (null != INTER_USESKILL_EX)
                INTER_USESKILL_EX(param);
        }
        
        public static void Call_PLAYER_ADD_INFO(System.Object param)
        {
            if (null != INTER_PLAYER_ADD_INFO)
                INTER_PLAYER_ADD_INFO(param);
        }
        public static void Call_WORLD_CHAT(System.Object param)
        {
            if (null != INTER_WORLD_CHAT)
                INTER_WORLD_CHAT(param);
        }
        /// <summary>
        /// Session closure is dispatched only to current subscribers. Nothing here clears other
        /// slots, so handlers stay subscribed after the session ends.
        /// </summary>
        public static void Call_SESSION_CLOSED(System.Object param)
        {
            // A handler here that runs -= on other fields takes effect at once for later calls,
            // because -= immediately replaces the field with a new delegate.
            if (null != INTER_SESSION_CLOSED)
                INTER_SESSION_CLOSED(param);
        }
        public static void Call_WAR_INFO(System.Object param)
        {
            if (null != INTER_WAR_INFO)
                INTER_WAR_INFO(param);
        }
        public static void Call_SLOT_ADD(System.Object param)
        {
            if (null != INTER_SLOT_ADD)
                INTER_SLOT_ADD(param);
        }
        public static void Call_RES_MERGE_STEEL(System.Object param)
        {
            if (null != INTER_RES_MERGE_STEEL)
                INTER_RES_MERGE_STEEL(param);
        }
        public static void Call_RES_UPGRADE_EQUIP(System.Object param)
        {
            if (null != INTER_RES_UPGRADE_EQUIP)
                INTER_RES_UPGRADE_EQUIP(param);
        }        
        public static void Call_RES_EQUIP_CLEAN(System.Object param)
        {
            if (null != INTER_RES_EQUIP_CLEAN)
                INTER_RES_EQUIP_CLEAN(param);
        }
        public static void Call_NAME_ADD(System.Object param)
        {
            if (null != INTER_NAME_ADD)
                INTER_NAME_ADD(param);
        }
        public static void Call_NOTIFY_GUI_SHOW_TAG(System.Object param)
        {
            if (null != INTER_NOTIFY_GUI_SHOW_TAG)
                INTER_NOTIFY_GUI_SHOW_TAG(param);
        }
        public static void Call_SET_MODEL(System.Object param)
        {
            if (null != INTER_SET_MODEL)
                INTER_SET_MODEL(param);
        }
        public static void Call_CHINA_LIMIT_LV(System.Object param)
        {
            if (null != INTER_CHINA_LIMIT_LV)
                INTER_CHINA_LIMIT_LV(param);
        }
        public static void Call_SIGN_TIME(System.Object param)
        {
            if (null != INTER_SIGN_TIME)
                INTER_SIGN_TIME(param);
        }
        public static void Call_MONSTER_CHAT(System.Object param)
        {
            // Monster chat has a single field with no INTER_RES_ counterpart, unlike the player
            // chat kinds.
            if (null != INTER_MONSTER_CHAT)
                INTER_MONSTER_CHAT(param);
        }       
        public static void Call_UPDATE_TICKET(System.Object param)
        {
            if (null != INTER_UPDATE_TICKET)
                INTER_UPDATE_TICKET(param);
        }
        public static void Call_MAP_OPTION(System.Object param)
        {
            if (null != INTER_MAP_OPTION)
                INTER_MAP_OPTION(param);
        }
        public static void Call_TEAM_INFO(System.Object param)
        {
            if (null != INTER_TEAM_INFO)
                INTER_TEAM_INFO(param);
        }
        public static void Call_PLAYER_TALK(System.Object param)
        {
            if (null != INTER_PLAYER_TALK)
                INTER_PLAYER_TALK(param);
        }
        public static void Call_CHART_INFO(System.Object param)
        {
            if (null != INTER_CHART_INFO)
                INTER_CHART_INFO(param);
        }
        public static void Call_CONSIGN_BUY_INFO(System.Object param)
        {
            if (null != INTER_CONSIGN_BUY_INFO)
                INTER_CONSIGN_BUY_INFO(param);
        }
        public static void Call_RES_INFO_ITEM_EXCHANGE(System.Object param)
        {
            if (null != INTER_RES_INFO_ITEM_EXCHANGE)
                INTER_RES_INFO_ITEM_EXCHANGE(param);
        }
        public static void Call_RES_ITEM_EXCHANGE(System.Object param)
        {
            if (null != INTER_RES_ITEM_EXCHANGE)
                INTER_RES_ITEM_EXCHANGE(param);
        }
        public static void Call_PROSPERITY_CHANGE(System.Object param)
        {
            if (null != INTER_PROSPERITY_CHANGE)
                INTER_PROSPERITY_CHANGE(param);
        }
        public static void Call_NOTIFY_ITEM_DESP(System.Object param)
        {
            if (null != INTER_NOTIFY_ITEM_DESP)
                INTER_NOTIFY_ITEM_DESP(param);
        }
        public static void Call_RES_MAP_CHAT(System.Object param)
        {
            if (null != INTER_RES_MAP_CHAT)
                INTER_RES_MAP_CHAT(param);
        }
        public static void Call_RES_NORMAL_CHAT(System.Object param)
        {
            if (null != INTER_RES_NORMAL_CHAT)
                INTER_RES_NORMAL_CHAT(param);
        }
        public static void Call_RES_WORLD_CHAT(System.Object param)
        {
            if (null != INTER_RES_WORLD_CHAT)
                INTER_RES_WORLD_CHAT(param);
        }
        public static void Call_RES_UPGRADE_NOGOLD(System.Object param)
        {
            if (null != INTER_RES_UPGRADE_NOGOLD)
                INTER_RES_UPGRADE_NOGOLD(param);
        }
        public static void Call_RES_PRIVATE_CHAT(System.Object param)
        {
            if (null != INTER_RES_PRIVATE_CHAT)
                INTER_RES_PRIVATE_CHAT(param);
        }
        public static void Call_RES_GROUP_CHAT(System.Object param)
        {
            if (null != INTER_RES_GROUP_CHAT)
                INTER_RES_GROUP_CHAT(param);
        }
        public static void Call_RES_GUILD_CHAT(System.Object param)
        {
            if (null != INTER_RES_GUILD_CHAT)
                INTER_RES_GUILD_CHAT(param);
        }
        public static void Call_RES_HORN_CHAT(System.Object param)
        {
            if (null != INTER_RES_HORN_CHAT)
                INTER_RES_HORN_CHAT(param);
        }
        public static void Call_NOTIFY_GUI_OPEN_PANEL(System.Object param)
        {
            // Opening a panel and showing a tag are different slots. Call_NOTIFY_GUI_OPEN_PANEL
            // and Call_NOTIFY_GUI_SHOW_TAG reach different handler lists.
            if (null != INTER_NOTIFY_GUI_OPEN_PANEL)
                INTER_NOTIFY_GUI_OPEN_PANEL(param);
        }
        public static void Call_RES_FRIEND_FRESH(System.Object param)
        {
            if (null != INTER_RES_FRIEND_FRESH)
                INTER_RES_FRIEND_FRESH(param);
        }        
        public static void Call_BLACK_BOARD_NOTIFY(System.Object param)
        {
            if (null != INTER_BLACK_BOARD_NOTIFY)
                INTER_BLACK_BOARD_NOTIFY(param);
        }
        public static void Call_RES_EXCHANGE_UPGRADE(System.Object param)
        {
            if (null != INTER_RES_EXCHANGE_UPGRADE)
                INTER_RES_EXCHANGE_UPGRADE(param);
        }
        public static void Call_RES_RERANDADD(System.Object param)
        {
            if (null != INTER_RES_RERANDADD)
                INTER_RES_RERANDADD(param);
        }
        public static void Call_RES_CLEAN(System.Object param)
        {
            if (null != INTER_RES_CLEAN)
                INTER_RES_CLEAN(param);
        }
        public static void Call_RES_PROTECT_ITEM(System.Object param)
        {
            if (null != INTER_RES_PROTECT_ITEM)
                INTER_RES_PROTECT_ITEM(param);
        }
        public static void Call_NOTIFY_HIGH_FOCUS(System.Object param)
        {
            if (null != INTER_NOTIFY_HIGH_FOCUS)
                INTER_NOTIFY_HIGH_FOCUS(param);
        }
        public static void Call_GUI_SHOW_MERGE_EQUIP(System.Object param)
        {
            if (null != INTER_GUI_SHOW_MERGE_EQUIP)
                INTER_GUI_SHOW_MERGE_EQUIP(param);
        }
        public static void Call_NOTIFY_LIST_TALK_LIST(System.Object param)
        {
            if (null != INTER_NOTIFY_LIST_TALK_LIST)
                INTER_NOTIFY_LIST_TALK_LIST(param);
        }
        public static void Call_NOTIFY_LIST_TALK_CONTENT(System.Object param)
        {
            if (null != INTER_NOTIFY_LIST_TALK_CONTENT)
                INTER_NOTIFY_LIST_TALK_CONTENT(param);
        }
        public static void Call_NOTIFY_LIST_TALK_TITLE(System.Object param)
        {
            if (null != INTER_NOTIFY_LIST_TALK_TITLE)
                INTER_NOTIFY_LIST_TALK_TITLE(param);
        }
        public static void Call_NOTIFY_ACHIEVE_DONE(System.Object param)
        {
            if (null != INTER_NOTIFY_ACHIEVE_DONE)
                INTER_NOTIFY_ACHIEVE_DONE(param);
        }
        public static void Call_NOTIFY_VIP_INFO(System.Object param)
        {
            if (null != INTER_NOTIFY_VIP_INFO)
                INTER_NOTIFY_VIP_INFO(param);
        }
        public static void Call_NOTIFY_IF_VIP(System.Object param)
        {
            if (null != INTER_NOTIFY_IF_VIP)
                INTER_NOTIFY_IF_VIP(param);
        }
        public static void Call_NOTIFY_VIPDRAW_STATUS(System.Object param)
        {
            if (null != INTER_NOTIFY_VIPDRAW_STATUS)
                INTER_NOTIFY_VIPDRAW_STATUS(param);
        }
        public static void Call_NOTIFY_HAVE_VIP_PROPS(System.Object param)
        {
            if (null != INTER_NOTIFY_HAVE_VIP_PROPS)
                INTER_NOTIFY_HAVE_VIP_PROPS(param);
        }
        public static void Call_NOTIFY_ONEWORLD_DIRECTFLY(System.Object param)
        {
            if (null != INTER_NOTIFY_ONEWORLD_DIRECTFLY)
                INTER_NOTIFY_ONEWORLD_DIRECTFLY(param);
        }
        public static void Call_NOTIFY_SHOW_ICON(System.Object param)
        {
            if (null != INTER_NOTIFY_SHOW_ICON)
                INTER_NOTIFY_SHOW_ICON(param);
        }
        public static void Call_NOTIFY_ITEM_STRONG_INFO(System.Object param)
        {
            if (null != INTER_NOTIFY_ITEM_STRONG_INFO)
                INTER_NOTIFY_ITEM_STRONG_INFO(param);
        }
        public static void Call_NOTIFY_GEM_FUSION_INFO(System.Object param)
        {
            if (null != INTER_NOTIFY_GEM_FUSION_INFO)
                INTER_NOTIFY_GEM_FUSION_INFO(param);
        }
        public static void Call_NOTIFY_SHOW_GIFT_LIST(System.Object param)
        {
            if (null != INTER_NOTIFY_SHOW_GIFT_LIST)
                INTER_NOTIFY_SHOW_GIFT_LIST(param);
        }
        public static void Call_NOTIFY_TREASURE_FIND_NEWS(System.Object param)
        {
            if (null != INTER_NOTIFY_TREASURE_FIND_NEWS)
                INTER_NOTIFY_TREASURE_FIND_NEWS(param);
        }
        public static void Call_NOTIFY_TREASURE_DEPOT_UPDATE(System.Object param)
        {
            if (null != INTER_NOTIFY_TREASURE_DEPOT_UPDATE)
                INTER_NOTIFY_TREASURE_DEPOT_UPDATE(param);
        }
        public static void Call_NOTIFY_SLAVE_DIE(System.Object param)
        {
            if (null != INTER_NOTIFY_SLAVE_DIE)
                INTER_NOTIFY_SLAVE_DIE(param);
        }
        public static void Call_NOTIFY_AUTO_FIGHT(System.Object param)
        {
            if (null != INTER_NOTIFY_AUTO_FIGHT)
                INTER_NOTIFY_AUTO_FIGHT(param);
        }
        public static void Call_NOTIFY_VIP_CHANGE(System.Object param)
        {
            if (null != INTER_NOTIFY_VIP_CHANGE)
                INTER_NOTIFY_VIP_CHANGE(param);
        }
        public static void Call_NOTIFY_EQUIP_CHANGE(System.Object param)
        {
            if (null != INTER_NOTIFY_EQUIP_CHANGE)
                INTER_NOTIFY_EQUIP_CHANGE(param);
        }
        public static void Call_NOTIFY_ACH_COUNT(System.Object param)
        {
            if (null != INTER_NOTIFY_ACH_COUNT)
                INTER_NOTIFY_ACH_COUNT(param);
        }
        public static void Call_NOTIFY_EQUIP_RES(System.Object param)
        {
            if (null != INTER_NOTIFY_EQUIP_RES)
                INTER_NOTIFY_EQUIP_RES(param);
        }
        public static void Call_NOTIFY_WASH_RES(System.Object param)
        {
            // Last of the INTER_ wrappers. The PLAYER_ wrappers below use the same guard but fire
            // fields without the INTER_ prefix.
            if (null != INTER_NOTIFY_WASH_RES)
                INTER_NOTIFY_WASH_RES(param);
        }

        //主角行走
        public static void Call_PLAYER_SLOW_WALK(System.Object param)//慢走
        {
            // Fires only the local slow-walk slot, while INTER_SLOW_WALK handlers run only through
            // Call_INTER_SLOW_WALK. Code that must see both server and local slow walks attaches
            // to both fields.
            if (null != PLAYER_SLOW_WALK)
                PLAYER_SLOW_WALK(param);
        }

        /// <summary>
        /// The "fast walk" comment maps to PLAYER_WALK, and the slow variant has its own slot,
        /// PLAYER_SLOW_WALK.
        /// </summary>
        public static void Call_PLAYER_WALK(System.Object param)//快走
        {
            // A PLAYER_WALK handler that calls Call_PLAYER_WALK again re-enters this wrapper, and
            // every PLAYER_WALK handler then runs again inside the first call.
            if (null != PLAYER_WALK)
                PLAYER_WALK(param);
        }

        public static void Call_PLAYER_RUN(System.Object param)//跑动
        {
            if (null != PLAYER_RUN)
                PLAYER_RUN(param);
        }

        /// <summary>
        /// Fires at the halfway point of a follow, before PLAYER_FOLLOW_END. A handler can rely on
        /// that order only if the sender keeps it, since this method just forwards.
        /// </summary>
        public static void Call_PLAYER_FOLLOW_END_HALF(System.Object param)//跟随到目的地一半距离回调
        {
            // The halfway signal carries whatever the sender passes. This wrapper computes no
            // distance and cannot tell a half distance from a full one.
            if (null != PLAYER_FOLLOW_END_HALF)
                PLAYER_FOLLOW_END_HALF(param);
        }

        public static void Call_PLAYER_FOLLOW_END(System.Object param)//跟随到目的地回调
        {
            // Handlers waiting for arrival should attach before the follow starts. A
            // PLAYER_FOLLOW_END call made while nothing is attached is lost.
            if (null != PLAYER_FOLLOW_END)
                PLAYER_FOLLOW_END(param);
        }

        public static void Call_PLAYER_TURNTO_END(System.Object param)//转向
        {
            // Turn completion travels on PLAYER_TURNTO_END. The PLAYER_TURN field declared with
            // the other PLAYER_ slots is a different delegate, and none of its handlers run here.
            if (null != PLAYER_TURNTO_END)
                PLAYER_TURNTO_END(param);
        }

        /// <summary>
        /// Completion callback for a goto movement. It has no inline comment, unlike its
        /// neighbours, and uses the same null guard.
        /// </summary>
        public static void Call_PLAYER_GOTO_END(System.Object param)
        {
            if (null != PLAYER_GOTO_END)
                PLAYER_GOTO_END(param);
        }
        //地图加载
        public static void Call_MAP_LOAD_PROCESS(System.Object param)
        {
            // Progress calls may come many times during one load, and each handler runs on every
            // call. Work a handler does per call therefore grows with the number of progress
            // updates the sender makes.
            if (null != MAP_LOAD_PROCESS)
                MAP_LOAD_PROCESS(param);
        }
        /// <summary>
        /// Completion of a map load. A handler subscribed after this call does not see it, because
        /// nothing is replayed.
        /// </summary>
        public static void Call_MAP_LOAD_COMPLATE(System.Object param)
        {
            // A handler that needs both progress and completion must attach to MAP_LOAD_PROCESS
            // and MAP_LOAD_COMPLATE. Neither wrapper forwards to the other.
            if (null != MAP_LOAD_COMPLATE)
                MAP_LOAD_COMPLATE(param);
        }

        public static void Call_NOTIFY_REARM_RESULT(System.Object param)
        {
            // The rearm result and the finished confirmation are separate fields. The confirmation
            // wrapper does not require that a result was sent first.
            if (null != INTER_NOTIFY_REARM_RESULT)
                INTER_NOTIFY_REARM_RESULT(param);
        }
        public static void Call_NOTIFY_REARM_FINISHED_CONFIRM(System.Object param)
        {
            if (null != INTER_NOTIFY_REARM_FINISHED_CONFIRM)
                INTER_NOTIFY_REARM_FINISHED_CONFIRM(param);
        }

        public static void Call_HUNTLIFE_INFO(System.Object param)
        {
            if (null != INTER_HUNTLIFE_INFO)
                INTER_HUNTLIFE_INFO(param);
        }
        public static void Call_HUNTLIFE_ADD_ATTRINFO(System.Object param)
        {
            if (null != INTER_HUNTLIFE_ADD_ATTRINFO)
                INTER_HUNTLIFE_ADD_ATTRINFO(param);
        }
        public static void Call_HUNTLIFE_SUC(System.Object param)
        {
            if (null != INTER_HUNTLIFE_SUC)
                INTER_HUNTLIFE_SUC(param);
        }
        public static void Call_RES_ACH_RES(System.Object param)
        {
            if (null != INTER_RES_ACH_RES)
                INTER_RES_ACH_RES(param);
        }
        public static void Call_RES_GEM_STONE_FUSION(System.Object param)
        {
            if (null != INTER_RES_GEM_STONE_FUSION)
                INTER_RES_GEM_STONE_FUSION(param);
        }
        public static void Call_RES_GEM_STONE_INLAY(System.Object param)
        {
            if (null != INTER_RES_GEM_STONE_INLAY)
                INTER_RES_GEM_STONE_INLAY(param);
        }
        public static void Call_RES_SCREEN_COUNT_DOWN(System.Object param)
        {
            if (null != INTER_RES_SCREEN_COUNT_DOWN)
                INTER_RES_SCREEN_COUNT_DOWN(param);
        }
        public static void Call_RES_DISPOSE_FLAG(System.Object param)
        {
            if (null != INTER_RES_DISPOSE_FLAG)
                INTER_RES_DISPOSE_FLAG(param);
        }

        public static void Call_NOTIFY_FRIEND_CHANGE(System.Object param)
        {
            if (null != INTER_NOTIFY_FRIEND_CHANGE)
                INTER_NOTIFY_FRIEND_CHANGE(param);
        }
        public static void Call_NOTIFY_GUILD_SHOP(System.Object param)
        {
            if (null != INTER_NOTIFY_GUILD_SHOP)
                INTER_NOTIFY_GUILD_SHOP(param);
        }

        public static void Call_NOTIFY_REFRESH_GUILD_SHOP(System.Object param)
        {
            // The plain, refresh and update guild shop slots each have their own wrapper. A shop
            // view that reacts to all three subscribes three times, once per field.
            if (null != INTER_NOTIFY_REFRESH_GUILD_SHOP)
                INTER_NOTIFY_REFRESH_GUILD_SHOP(param);
        }
        public static void Call_NOTIFY_GUILD_SHOP_UPDATE(System.Object param)
        {
            if (null != INTER_NOTIFY_GUILD_SHOP_UPDATE)
                INTER_NOTIFY_GUILD_SHOP_UPDATE(param);
        }

        public static void Call_NOTIFY_FAST_STRENGTHEN(System.Object param)
        {
            if (null != INTER_NOTIFY_FAST_STRENGTHEN)
                INTER_NOTIFY_FAST_STRENGTHEN(param);
        }
        public static void Call_NOTIFY_NEW_FUNCTION(System.Object param)
        {
            if (null != INTER_NOTIFY_NEW_FUNCTION)
                INTER_NOTIFY_NEW_FUNCTION(param);
        }
        public static void Call_NOTIFY_ACTIVITY_LEVEL(System.Object param)
        {
            if (null != INTER_NOTIFY_ACTIVITY_LEVEL)
                INTER_NOTIFY_ACTIVITY_LEVEL(param);
        }
        public static void Call_NOTIFY_SECRET_PARAM(System.Object param)
        {
            if (null != INTER_NOTIFY_SECRET_PARAM)
                INTER_NOTIFY_SECRET_PARAM(param);
        }
        public static void Call_NOTIFY_SECRET_RESULT(System.Object param)
        {
            if (null != INTER_NOTIFY_SECRET_RESULT)
                INTER_NOTIFY_SECRET_RESULT(param);
        }
        public static void Call_NOTIFY_SECRET_TYPE(System.Object param)
        {
            if (null != INTER_NOTIFY_SECRET_TYPE)
                INTER_NOTIFY_SECRET_TYPE(param);
        }
        public static void Call_NOTIFY_GUILD_LEVEL(System.Object param)
        {
            if (null != INTER_NOTIFY_GUILD_LEVEL)
                INTER_NOTIFY_GUILD_LEVEL(param);
        }
        public static void Call_NOTIFY_EVERY_DAY_WINDOWID(System.Object param)
        {
            if (null != INTER_NOTIFY_EVERY_DAY_WINDOWID)
                INTER_NOTIFY_EVERY_DAY_WINDOWID(param);
        }
        public static void Call_NOTIFY_MAIN_PLAYER_POSITION(System.Object param)
        {
            if (null != INTER_NOTIFY_MAIN_PLAYER_POSITION)
                INTER_NOTIFY_MAIN_PLAYER_POSITION(param);
        }
        public static void Call_NOTIFY_NEW_MAIL(System.Object param)
        {
            // New-mail and delete notices use separate fields, so a handler on
            // INTER_NOTIFY_NEW_MAIL sees no deletions.
            if (null != INTER_NOTIFY_NEW_MAIL)
                INTER_NOTIFY_NEW_MAIL(param);
        }
        public static void Call_NOTIFY_DELETE_MESSAGES(System.Object param)
        {
            if (null != INTER_NOTIFY_DELETE_MESSAGES)
                INTER_NOTIFY_DELETE_MESSAGES(param);
        }
        public static void Call_NOTIFY_MAIL(System.Object param)
        {
            if (null != INTER_NOTIFY_MAIL)
                INTER_NOTIFY_MAIL(param);
        }
        public static void Call_NOTIFY_MAIL_TITLE(System.Object param)
        {
            if (null != INTER_NOTIFY_MAIL_TITLE)
                INTER_NOTIFY_MAIL_TITLE(param);
        }
        public static void Call_NOTIFY_MAIL_DATA(System.Object param)
        {
            if (null != INTER_NOTIFY_MAIL_DATA)
                INTER_NOTIFY_MAIL_DATA(param);
        }
        public static void Call_NOTIFY_MAIL_ITEM(System.Object param)
        {
            if (null != INTER_NOTIFY_MAIL_ITEM)
                INTER_NOTIFY_MAIL_ITEM(param);
        }
        public static void Call_NOTIFY_TEAM(System.Object param)
        {
            // INTER_NOTIFY_TEAM and INTER_TEAM_INFO are distinct fields, fired by Call_NOTIFY_TEAM
            // and Call_TEAM_INFO. A handler on one misses the payloads sent to the other.
            if (null != INTER_NOTIFY_TEAM)
                INTER_NOTIFY_TEAM(param);
        }

        public static void Call_NOTIFY_MOUNT_DESP(System.Object param)
        {
            if (null != INTER_NOTIFY_MOUNT_DESP)
                INTER_NOTIFY_MOUNT_DESP(param);
        }
        /// <summary>
        /// Braced form of the same guard used everywhere else. It behaves identically.
        /// </summary>
        public static void Call_NOTIFY_OPERATOR_MOUNT(System.Object param)
        {
            if (null != INTER_NOTIFY_OPERATOR_MOUNT)
            {
                INTER_NOTIFY_OPERATOR_MOUNT(param);
            }
        }
        public static void Call_NOTIFY_MOUNT_CHANGE(System.Object param)
        {
            if (null != INTER_NOTIFY_MOUNT_CHANGE)
            {
                INTER_NOTIFY_MOUNT_CHANGE(param);
            }
        }
        /// <summary>
        /// Fires INTER_NEW_REBORNATTRIBUTE_CHANGE, not INTER_REBORNATTRIBUTE_CHANGE.
        /// </summary>
        public static void Call_NEW_REBORNATTRIBUTE_CHANGE(System.Object param)
        {
            if (null != INTER_NEW_REBORNATTRIBUTE_CHANGE)
                INTER_NEW_REBORNATTRIBUTE_CHANGE(param);
        }
        /// <summary>
        /// General-purpose debug slot, following the same rules as the others. Assigning it with
        /// "=" replaces any logger already attached.
        /// </summary>
        public static Action<object> DEBUG;
        /// <summary>
        /// Lower-case name, unlike the Call_ wrappers. It forwards to DEBUG only when a handler is
        /// attached, so debug output vanishes silently otherwise.
        /// </summary>
        public static void debug(System.Object param)
        {
            // Any object can be passed, including null, and it reaches each attached logger
            // unchanged. Formatting it is up to the handler, and a handler that calls ToString on
            // a null param throws inside this call.
            if (null != DEBUG)
                DEBUG(param);
        }
    }
}

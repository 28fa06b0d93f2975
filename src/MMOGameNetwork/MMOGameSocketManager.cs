/*
 * Gives one access point to the login, matchmaking and gameplay socket singletons. Each property
 * fetches its type's Instance on first read and caches it in a field, so later reads skip the
 * lookup. m_Login is serialized, so when it is already set the Instance lookup is skipped for
 * login. The SOCKET_ constants are not read here.
 */
using UnityEngine;
using UnityEngine.UI;
using KBEngine;
using MMOGameNetwork;

namespace MMOGameNetwork
{
    public class MMOGameSocketManager : MonoSingleton<MMOGameSocketManager>
    {
        const int SOCKET_LOGIN = 0;      //登录
        const int SOCKET_LOGIC = 0;
        const int SOCKET_MATCHMAKEING = 1;//匹配
        const int SOCKET_GAMEPLAY = 2;   //战斗
        const int SOCKET_MAXSOCKET = 3;

        [SerializeField]
        protected MMOGameSocketThread_Login m_Login;
        public MMOGameSocketThread_Login Login
        {
            get
            {
                // The null test runs on every read, so the Instance lookup happens again only
                // while the field is still empty.
                if (m_Login == null)
                {
                    m_Login = MMOGameSocketThread_Login.Instance;
                }
                return m_Login;
            }
        }
        protected MMOGameSocketThread_MatchMaking m_MatchMaking;
        public MMOGameSocketThread_MatchMaking MatchMaking
        {
            get
            {
                if (m_MatchMaking == null)
                {
                    m_MatchMaking = MMOGameSocketThread_MatchMaking.Instance;
                }
                return m_MatchMaking;
            }
        }

        protected MMOGameSocketThread_GamePlay m_GamePlay;
        public MMOGameSocketThread_GamePlay GamePlay
        {
            get
            {
                if (m_GamePlay == null)
                {
                    m_GamePlay = MMOGameSocketThread_GamePlay.Instance;
                }
                return m_GamePlay;
            }
        }
    }
}

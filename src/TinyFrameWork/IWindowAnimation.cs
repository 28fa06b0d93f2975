using UnityEngine;

namespace TinyFrameWork
{
    /// <summary>
    /// 界面动画接口
    /// </summary>
    interface IWindowAnimation
    {
        /// <summary>
        /// 进入场景动画
        /// </summary>
        void EnterAnimation(EventDelegate.Callback onComplete);

        /// <summary>
        /// 退出场景动画
        /// </summary>
        void QuitAnimation(EventDelegate.Callback onComplete);

        /// <summary>
        /// 重置
        /// </summary>
        void ResetAnimation();
    }
}

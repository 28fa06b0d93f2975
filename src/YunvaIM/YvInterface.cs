using UnityEngine;

namespace YunvaIM
{
    /// <summary>
    /// 日志打印等级
    /// </summary>
    public enum YvlogLevel
	{
        /// <summary>
        /// OFF is 0, and the levels rise toward ERROR at 3.
        /// </summary>
        LOG_LEVEL_OFF = 0,
        LOG_LEVEL_DEBUG = 1,
        LOG_LEVEL_INFO = 2,
        LOG_LEVEL_ERROR = 3
	}

    /// <summary>	
    /// 语音识别语言类型 	
    /// </summary>	
    public enum Yvimspeech_language
    {		
        /// <summary>
        /// Numbering starts at 1, so 0 names no language and im_speech_en is 3.
        /// </summary>
        im_speech_zn = 1,  ///<简体中文	
        im_speech_ct,  ///<繁体	
        im_speech_en   ///<英语 	
    };


    /// <summary>
    /// 语音合成语言
    /// </summary>
    public enum yvimspeech_outlanguage
	{
        /// <summary>
        /// This enum starts at 0, unlike the recognition language enum above.
        /// </summary>
        im_speechout_simplified = 0,  ///<简体	
        im_speechout_traditional,  ///<繁体
	}

    /** 	
     * @brief       播放语音类型 	
     */
    public enum yvspeech
	{
        speech_file = 0,  ///<语音合成过程中生成的文件播放模式(默认)	
        speech_file_and_url,  ///<语音合成过程中生成的文件播放模式。合成的文件和远程文件播放模式	
        speech_url,  ///<播放本次合成的文件，如果合成失败则播放下载的远程文件	
        speech_live  ///<实时语音类型，合成完成后立即播放	
    };


    /** 	
     * @brief       获取当前连接状态，返回网络是否处于链接状态	
    */
    public enum YvNet
	{
        YvNetDisconnect = 0,
        YvNetConnect = 1,
	}

    public delegate void Callback<T>(T arg1);

    /// <summary>
    /// 回调函数
    /// </summary>
    public delegate void YvCallBack(CmdChannel type, uint cmdid, uint parser, uint context);

  
}

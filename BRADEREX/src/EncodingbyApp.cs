/*
 * Names four text encoding choices, each with a fixed integer value.
 */
namespace BRADEREX
{
    /// <summary>
    /// 編碼方式參數
    /// </summary>
    public enum EncodingbyApp
    {
        /// <summary>
        /// Zero, so an unset field of this type reads Default.
        /// </summary>
        Default = 0,
        UTF8 = 1,
        ASCII = 2,
        Big5 = 3,
    }
}

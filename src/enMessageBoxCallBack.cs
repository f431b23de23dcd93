/// <summary>
/// Told which button of UIMessageBoxPage was pressed.
/// </summary>
public delegate void enMessageBoxCallBack(enMessageBoxCallBackEvent messageBoxEvent);

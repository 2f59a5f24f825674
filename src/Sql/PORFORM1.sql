-- PORFORM1 的数据表: 表单、各语系文字、送出时计算的签核人
create table [porform1] ([form_no] int primary key, [form_applicant] nvarchar(50), [created_on] datetime, [changed_on] datetime,
    [portal_Id] nvarchar(36), [portal_Name] nvarchar(150), [column_Id] nvarchar(36), [column_Name] nvarchar(150),
    [column_Tab_Id] nvarchar(36), [column_Tab_Name] nvarchar(150), [article_Id] nvarchar(36), [article_Title] nvarchar(150),
    [author] nvarchar(50), [begin_On] datetime, [end_On] datetime, [title_Langid] nvarchar(36), [serial_No] int,
    [summary] ntext, [summary_Langid] nvarchar(36), [summary_File_Id] nvarchar(36), [attach_Group_Id] nvarchar(36),
    [contents_Type] int, [url] nvarchar(300), [publisher_Name] nvarchar(50), [stricky_Days] int, [tags] ntext,
    [push_Weixin_Status] int);
create table [porform1_sub1] ([form_no] int not null, [item_no] int not null, [created_on] datetime, [changed_on] datetime,
    [resource_Key] nvarchar(36), [culture_Code] nvarchar(50), [resource_Value] ntext, primary key ([form_no], [item_no]));
create table [porform1_app] ([form_no] int not null, [approver_id] nvarchar(50), [sequence_no] int, [approver_role] nvarchar(50));

-- 示例组织: 员工、部门与主管、角色、签核链、栏目的签核设定与子页签、表单设计
insert into om_user (user_id, user_type, scope_id, dept_id, culture_code) values
    ('E001', 'Staff', 'S-E001', 'D01', 'en-US'), ('E002', 'Staff', 'S-E002', 'D01', 'zh-CN'),
    ('E003', 'Staff', 'S-E003', 'D01', 'zh-TW'), ('E004', 'Staff', 'S-E004', 'D01', 'zh-CN'),
    ('E005', 'Staff', 'S-E005', 'D02', 'zh-CN'), ('V001', 'Customer', 'S-V001', null, 'en-US');
insert into om_dept (id, name, manager) values ('D01', '信息部', 'E004'), ('D02', '行政部', 'E005');
insert into om_role_member (role_id, user_id) values ('PORTAL_ADMIN', 'E005'), ('PORTAL_ADMIN', 'V001');
insert into am_approver (applicant, level_no, approver_id, level_name) values
    ('E001', 1, 'E002', '课长'), ('E001', 2, 'E003', '经理'), ('E001', 3, 'E004', '处长');
insert into portal_column_approve (column_id, level_from, level_to, is_org_manager) values ('COL-NEWS', 1, 2, 1);
insert into portal_column_admin (column_id, object_type, approver, serial_no) values ('COL-NEWS', 'Group', 'PORTAL_ADMIN', 1);
insert into portal_column_tab (column_id, tab_id, tab_name) values ('COL-NEWS', 'TAB-1', '公司新闻'), ('COL-NEWS', 'TAB-2', '行业动态');
insert into design_form_element (form_kind, page_type, element_type, element_id, title) values
    ('POR.FORM.1', 0, 'PICKER', 'Column_Id', '栏目,PICKER_COLUMN,80;门户,PICKER_PORTAL,120'),
    ('POR.FORM.1', 0, 'READONLY', 'Publisher_Name', null),
    ('POR.FORM.1', 1, 'READONLY', 'Article_Title', null);

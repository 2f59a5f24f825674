-- The GAIA host's own tables, as its stand-in (stubs/) keeps them: users, departments, roles,
-- approval chains, portal columns and articles, form instances and files, form and flow design.
create table om_user (user_id text primary key, user_type text not null default 'Staff', scope_id text, dept_id text,
    culture_code text not null default 'zh-CN', approve_list_show_type text, is_show_approve_message int not null default 0);
create table om_dept (id text primary key, name text, manager text);
create table om_role_member (role_id text, user_id text);
create table am_approver (applicant text, level_no int, approver_id text, level_name text);
create table portal_column_approve (column_id text primary key, level_from int, level_to int, is_org_manager int not null default 0);
create table portal_column_admin (column_id text, object_type text, approver text, serial_no int);
create table portal_column_tab (column_id text, tab_id text, tab_name text);
create table portal_article (article_id text primary key, status text);
create table form_instance (form_kind text, form_no int, applicant text, filler text, status text, primary key (form_kind, form_no));
create table form_file (form_kind text, form_no int, file_name text);
create table design_form_element (form_kind text, page_type int, element_type text, element_id text, title text);
create table design_flow_phase (form_kind text, version text, phase_id text);

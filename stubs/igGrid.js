/* Stand-in for the client grid widget that the page's igGrid options are written for (served by no
   registry): a plain jQuery plugin with only what the rendered options and the page use. */
(function ($) {
    function updating(o) {
        return $.grep(o.features || [], function (f) { return f.name === 'Updating'; })[0];
    }

    function setting(u, key) {
        return $.grep(u ? u.columnSettings : [], function (s) { return s.columnKey === key; })[0] || {};
    }

    // A format such as 0.00 shows that many decimals; a template gets ${key} replaced by the value.
    function cell(c, value) {
        var decimals = /^0\.(0+)$/.exec(c.format || '');
        var text = value == null ? '' : decimals && value !== '' ? Number(value).toFixed(decimals[1].length) : String(value);
        return c.template ? $('<td>').html(c.template.split('${' + c.key + '}').join($('<i>').text(text).html())) : $('<td>').text(text);
    }

    function shown(o) {
        return $.grep(o.columns, function (c) { return !c.hidden; });
    }

    function draw(grid) {
        var o = grid.o, u = updating(o), cols = shown(o), head = $('<tr>'), body = $('<tbody>');
        $.each(cols, function (i, c) { head.append($('<th>').text(c.headerText)); });
        if (u && u.enableAddRow) {
            var add = $('<tr>').append($('<td>').attr('colspan', cols.length).text('Add new row')).appendTo(body);
            add.click(function () {
                var row = {};
                $.each(o.columns, function (i, c) { row[c.key] = null; });
                row[o.primaryKey] = Math.max.apply(null, $.map(grid.rows, function (r) { return r[o.primaryKey]; }).concat(-1)) + 1;
                edit(grid, $('<tr>').insertAfter(add), row, 'newrow');
            });
        }
        $.each(grid.rows, function (i, row) {
            var tr = $('<tr>').appendTo(body);
            $.each(cols, function (j, c) { tr.append(cell(c, row[c.key])); });
            if (u) {
                tr.click(function () { edit(grid, tr, row, 'row'); });
            }
        });
        grid.table.empty().append($('<thead>').append(head), body);
    }

    // Opens a row for editing: an input for each shown column that its setting leaves editable.
    function edit(grid, tr, row, type) {
        if (grid.editing) {
            return;
        }
        grid.editing = true;
        var o = grid.o, u = updating(o), inputs = [], note = $('<span>');
        tr.empty();
        $.each(shown(o), function (i, c) {
            if (setting(u, c.key).readOnly) {
                tr.append(cell(c, row[c.key]));
            } else {
                var input = $('<input>').val(row[c.key] == null ? '' : row[c.key]);
                inputs.push({ c: c, input: input });
                tr.append($('<td>').append(input));
            }
        });
        var done = $('<button>').text('Done').click(function () {
            var values = $.extend({}, row), missing = null;
            $.each(inputs, function (i, e) {
                var v = e.input.val();
                if (v === '' && setting(u, e.c.key).required) {
                    missing = missing || e.c.headerText;
                }
                values[e.c.key] = v !== '' && e.c.dataType === 'number' ? Number(v) : v;
            });
            if (missing) {
                note.text(missing + ' is required');
                return false;
            }
            grid.transactions.push({ type: type, tid: String(++grid.tid), rowId: values[o.primaryKey], row: values });
            if (o.autoCommit) {
                if (type === 'newrow') {
                    grid.rows.push(values);
                } else {
                    $.extend(row, values);
                }
            }
            grid.editing = false;
            draw(grid);
            return false;
        });
        var cancel = $('<button>').text('Cancel').click(function () {
            grid.editing = false;
            draw(grid);
            return false;
        });
        tr.append($('<td>').append(done, cancel, note));
    }

    $.fn.igGrid = function (options, success, error) {
        var grid = this.data('igGrid');
        if (options === 'saveChanges') {
            $.post(grid.o.updateUrl, { ig_transactions: JSON.stringify(grid.transactions) })
                .done(function (reply) {
                    grid.transactions = [];
                    success(reply);
                })
                .fail(error);
            return this;
        }
        grid = { o: options, table: this, rows: [], transactions: [], tid: 0, editing: false };
        this.data('igGrid', grid).wrap($('<div>').css({ width: options.width, height: options.height, overflow: 'auto' }));
        $.getJSON(options.dataSource, function (data) {
            grid.rows = data[options.responseDataKey];
            draw(grid);
        });
        return this;
    };
}(jQuery));
